// Stand-in for the Firebase, BM and bridge SDK namespaces that the scripts import and do not use.
namespace Firebase.Analytics { internal class Unused { } }
namespace Firebase.Messaging { internal class Unused { } }
namespace BM { internal class Unused { } }
namespace BM.UI { internal class Unused { } }
namespace Common.BridgeSystem { internal class Unused { } }
