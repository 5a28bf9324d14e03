namespace PeldeRia
{
    /// <summary>
    /// A state of a state machine, known by its name.
    /// </summary>
    public class State
    {
        public State(string name)
        {
            pStateName = name;
        }

        public string pStateName
        {
            get;
            private set;
        }

        public virtual void Begin()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void End()
        {
        }
    }
}
