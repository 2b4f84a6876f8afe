// Stand-in for the host framework's context factory (iMedica.Framework.NeoWrapper.ObjectContextFactory): a fresh
// root context over the server's saved data, so it sees committed rows only.
using Neo.Core;

namespace iMedica.Framework.NeoWrapper
{
    public static class ObjectContextFactory
    {
        /// <summary>The server is the data file path (PrmApplication.RuntimeContext.Server).</summary>
        public static ObjectContext CreateDefaultObjectContext(object server) => new ObjectContext((string)server);
    }
}
