/*
 * One validation check: its type, the value the check uses, and the tip text that goes with it.
 */
namespace IxvoLio.Abp.LowCode.DataModels
{
    public class VerifyRule
    {
        public VerifyType VerifyType { get; set; }
        public string VerifyValue { get; set; }
        public string Tip { get; set; }
    }
}
