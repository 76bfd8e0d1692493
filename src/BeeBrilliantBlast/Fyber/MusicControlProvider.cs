/*
 * Satisfies the music-control interface with empty pause and resume methods that change nothing.
 */
using VelviNia.Fyber.Interfaces;

namespace BeeBrilliantBlast.Fyber
{
	public class MusicControlProvider : IMusicControlProvider
	{
		public void PauseMusic() { }
		public void ResumeMusic() { }
	}
}
