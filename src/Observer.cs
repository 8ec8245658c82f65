/// <summary>
/// A watcher of a Subject: it registers itself and is told when the subject changes.
/// </summary>
public interface Observer
{
    void Register(Subject sub);
}
