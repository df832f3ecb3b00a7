namespace IZ.Core.Contexts
{
    public partial interface IZContext
    {
        /// <summary>
        /// The stored skill rows of the users, read through this context.
        /// </summary>
        ZSkills Skills => new ZSkills(this);
    }
}
