// Namespaces that the game's files name in using directives but that hold nothing the code uses.
// Party and MTCryptDataType are declared here too; their classes are in their own files.
namespace tellalix.mka { }
namespace tellalix.UTIL.CryptData { }
namespace tellalix.GAME.STORY { }
namespace tellalix.UI { }
namespace tellalix.Http { }
namespace tellalix.mock { }
namespace tellalix.commonutil { }
namespace TellalixInterface { }
namespace Tellalix.UI.Web { }
namespace Tellalix.Meta { }
namespace Meta.Sound { }
namespace Gs.Play.Utils { }
namespace Cross { }
namespace Game { }
namespace Protoimpl.revol.packet { }
namespace SBSAPI { }
namespace DALTETECCommonData { }
namespace DownloadData { }
namespace mmr.cylarix { }
namespace Party { }
namespace MTCryptDataType { }
