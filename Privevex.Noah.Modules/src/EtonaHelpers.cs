/*
 * An internal class implementing IEtonaHelpers; its body declares nothing.
 */
using Privevex.Noah.ClientIF;
using log4net;

namespace Privevex.Noah.Modules
{
    class EtonaHelpers : IEtonaHelpers
    {
    }
}
