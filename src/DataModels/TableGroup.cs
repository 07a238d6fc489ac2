/*
 * A table group: the shared group fields plus its own validation records.
 */
using System.Collections.Generic;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class TableGroup : BaseGroup
    {
        public IEnumerable<TableGroupVerify> Verifies { get; set; }
    }
}
