/// <summary>
/// A screen shown by UIManager (View). Callers reach views through the View class itself, so the
/// interface has no members.
/// </summary>
public interface IView
{
}
