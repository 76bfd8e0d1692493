public class LevelStartView : UIView
{
    public class Input
    {
        public LevelProxy levelToPlay;
    }
}

public class LevelProxy
{
    public static readonly LevelProxy Invalid = new LevelProxy();
}
