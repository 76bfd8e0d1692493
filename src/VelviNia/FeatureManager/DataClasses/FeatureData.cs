namespace VelviNia.FeatureManager.DataClasses
{
    public class FeatureData
    {
        public string Type { get; set; }
        public string Id { get; set; }
    }
}
