using System.Runtime.CompilerServices;

// The tests read the login state primeAPI keeps in internal fields (message, twofaType, the 2FA
// and reset flags, IdAndQuestionDic), as BackendLogin does.
[assembly: InternalsVisibleTo("Obbetro.Tests")]
