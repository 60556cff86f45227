namespace Dalritia.Core.Factory
{
    /// <summary>
    /// Encapsulates progress status
    /// </summary>
    public class ProgressUpdateArgs
    {
        /// <summary>
        /// May contain extra info on the current progress status
        /// </summary>
        public object UserState { get; private set; }

        /// <summary>
        /// String describing the current state of progress
        /// </summary>
        public string State { get; private set; }
        
        /// <summary>
        /// The total aginst which the Value parameter is relative
        /// </summary>
        public int Total { get; private set; }

        /// <summary>
        /// The current value
        /// </summary>
        public int Value { get; private set; }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="state"></param>
        /// <param name="value"></param>
        /// <param name="total"></param>
        /// <param name="userState"></param>
        public ProgressUpdateArgs(string state, int value, int total, object userState)
        {
            // Value and Total are not checked. A Value outside 0 to Total can make the progress
            // bar throw when it is assigned.
            Value = value;
            UserState = userState;
            State = state;
            Total = total;
        }
    }
}
