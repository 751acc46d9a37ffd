using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>Risk templates of type CLIENT (see CtlRiskTemplate), assigned to the clients of this login.</summary>
    public class CtlRiskTemplateClient : CtlRiskTemplate
    {
        static CtlRiskTemplateClient _instance;

        CtlRiskTemplateClient(Main main) : base(main, "CLIENT", main.clientMapped)
        {
            Name = "CtlRiskTemplateClient";
        }

        public static CtlRiskTemplateClient GetInstance(Main main)
        {
            if (_instance == null || _instance.IsDisposed) _instance = new CtlRiskTemplateClient(main);
            return _instance;
        }
    }
}
