/*
 * Carrier for one progress report that is read-only after construction: State is the text, Value
 * out of Total is the position, and UserState is passed through unchanged.
 */
namespace Dalritia.Core.Factory.Tasks
{
    public class ProgressUpdateArgs
    {
        public ProgressUpdateArgs(string state, int value, int total, object userState)
        {
            Value = value;
            UserState = userState;
            State = state;
            Total = total;
        }

        public string State { get; private set; }

        public int Total { get; private set; }

        public object UserState { get; private set; }

        public int Value { get; private set; }
    }
}
