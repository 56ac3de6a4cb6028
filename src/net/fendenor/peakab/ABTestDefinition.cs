using System.Collections.Generic;

namespace net.fendenor.peakab
{
    /// <summary>
    /// One A/B test: the conditions a player must meet and the variant they then get.
    /// </summary>
    public class ABTestDefinition
    {
        public List<ICondition> Conditions;
        public IVariant Variant;
    }
}
