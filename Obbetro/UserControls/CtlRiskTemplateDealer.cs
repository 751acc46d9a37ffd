using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>Risk templates of type DEALER (see CtlRiskTemplate), assigned to the dealers of this login.</summary>
    public class CtlRiskTemplateDealer : CtlRiskTemplate
    {
        static CtlRiskTemplateDealer _instance;

        CtlRiskTemplateDealer(Main main) : base(main, "DEALER", main.dealersMappedWithThisAccount)
        {
            Name = "CtlRiskTemplateDealer";
        }

        public static CtlRiskTemplateDealer GetInstance(Main main)
        {
            if (_instance == null || _instance.IsDisposed) _instance = new CtlRiskTemplateDealer(main);
            return _instance;
        }
    }
}
