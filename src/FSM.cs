/// <summary>
/// The game's state machine: State is the number of the scene the game is in (GameMain lists
/// them). Setting it runs the change handler with the old and the new state.
/// </summary>
public class FSM
{
    public delegate void StateChangeHandler(int oldState, int newState);

    private int state;
    private StateChangeHandler onChange;

    public FSM(StateChangeHandler onChange)
    {
        this.onChange = onChange;
    }

    public int State
    {
        get { return state; }
        set
        {
            int old = state;
            state = value;
            if (onChange != null)
            {
                onChange(old, value);
            }
        }
    }
}
