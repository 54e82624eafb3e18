// Namespaces that the network files name in using directives but that hold nothing the code uses.
namespace tellalix.server { }
namespace PelteRa.NET.Wave.Rpc { }
namespace PelteRa.NET.Wave.Http { }
namespace revolt.common.net { }
namespace PTree { }
