/*
 * One verify rule: its type, its value kept as a string, and a tip text.
 */
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class VerifyRule
    {
        public VerifyType VerifyType { get; set; }
        public string VerifyValue { get; set;}
        public string Tip { get; set; }
    }
}
