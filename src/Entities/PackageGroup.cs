/*
 * A BaseGroup that holds a list of Package entities.
 */
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class PackageGroup : BaseGroup
    {
        public List<Package> Packages { get; set; }
    }
}
