namespace Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces
{
    /// <summary>Repository contract of the service takers (Tomador): the base contract.</summary>
    public interface ITomadorRepository<T> : IBaseRepository<T> where T : class
    {
    }
}
