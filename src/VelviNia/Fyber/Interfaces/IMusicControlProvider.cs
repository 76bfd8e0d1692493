namespace VelviNia.Fyber.Interfaces
{
    public interface IMusicControlProvider
    {
        void PauseMusic();
        void ResumeMusic();
    }
}
