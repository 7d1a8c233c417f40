namespace Framework
{
    /// <summary>
    /// What a FixtureLoader knows about the field it is on; subclasses add their own details.
    /// </summary>
    public class FieldState
    {
        public bool IsArray;
        public bool IsFixture;
    }
}
