/// <summary>
/// Something watched: it keeps its observers and tells them all when it changes.
/// </summary>
public interface Subject
{
    void AddObserver(Observer obs);

    void RemoveObserver(Observer obs);

    void NotifyObservers();
}
