// namespaces that the files name in their using lines and that hold nothing the game calls
namespace constant { }
namespace basis { }
namespace butterfly { }
namespace sch { }
namespace js { }
namespace simplejson { }
namespace queen { }
namespace queen.global { }
namespace InAppUtility { }
namespace SimpleDB { }
namespace data.json { }
namespace net.syvavo.sdk.parser { }
namespace net.syvavo.sdk.info { }
