using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Base for wrapped objects; collections look items up, replace and remove them by this Id.
    /// </summary>
    public abstract class NoahObjectBase
    {
        protected internal int Id { get; internal set; }
    }
}
