namespace VelviNia.PuzzleGame.MainLevels
{
    public class MainProgressionManager
    {
        public class PersistableState
        {
        }
    }
}
