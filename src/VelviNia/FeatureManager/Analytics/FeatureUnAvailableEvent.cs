/*
 * Defines the "featureUnAvailable" analytics event, whose three required parameters take a
 * feature's type and id plus a reason supplied by the caller.
 */
using LorbeTo;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.FeatureManager.Analytics
{
    [Event("featureUnAvailable", true)]
    public class FeatureUnAvailableEvent
    {
        private RequiredParam<string> SubContext { get; set; }
        private RequiredParam<string> SubContextId { get; set; }
        private RequiredParam<string> Reason { get; set; }
        
        public FeatureUnAvailableEvent(FeatureData featureData, string reason)
        {
            // Each plain string is converted implicitly to a RequiredParam when it is assigned.
            SubContext = featureData.Type;
            SubContextId = featureData.Id;
            Reason = reason;
        }
    }
}
