using UnityEngine;
using System;
using System.IO;

namespace Util
{
	/// <summary>
	/// Movie util.
	/// 로컬 폴더에 dlc
	/// </summary>
	public abstract class MovieUtil : UtilBase
	{
		/// <summary>
		/// Created lazily on first use and kept for the rest of the session.
		/// </summary>
		private static MovieTexturePlayer s_movieTexturePlayer = null;

		/// <summary>
		/// Gets the movie texture player.
		/// </summary>
		/// <value>The movie texture player.</value>
		static MovieTexturePlayer movieTexturePlayer
		{
			get
			{
				if (s_movieTexturePlayer == null)
				{
					var go = new GameObject("MovieTexturePlayer", 
					                        typeof(MovieTexturePlayer));
					// 얻어오기
					s_movieTexturePlayer = go.GetComponent<MovieTexturePlayer>();
					s_movieTexturePlayer.Init();
				}
					
				return s_movieTexturePlayer;
			}
		}

		/// <summary>
		/// Play the specified path.
		/// </summary>
		public static void Play(string path)
		{
			Play(path, true, null);                  
		}

		/// <summary>
		/// Play the specified path and cancelOnInput.
		/// </summary>
		public static void Play(string path, bool cancelOnInput)
		{
			Play(path, cancelOnInput, null);
		}

		/// <summary>
		/// Play the specified path and onEndMovie.
		/// </summary>
		public static void Play(string path, Action<string, bool> onEndMovie)
		{
			Play(path, true, onEndMovie);
		}

		/// <summary>
		/// Play the specified path, cancelOnInput and onEndMovie.
		/// </summary>
		public static void Play(string path, bool cancelOnInput, Action<string, bool> onEndMovie)
		{
			// CancelOnInput lets a tap skip the movie; Hidden shows no controls and cannot be
			// skipped.
			var controlMode = (cancelOnInput) ? 
				FullScreenMovieControlMode.CancelOnInput : FullScreenMovieControlMode.Hidden;

			// start to play movie
			Handheld.PlayFullScreenMovie(path, Color.black, controlMode);

			// The callback runs right after the play call returns, with the original path and
			// flag.
			if (onEndMovie != null)
				onEndMovie(path, cancelOnInput);
		}

		public static void PlayLocal(string path)
		{
			PlayLocal(path, true, null);
		}

		public static void PlayLocal(string path, bool cancelOnInput)
		{
			PlayLocal(path, cancelOnInput, null);
		}

		public static void PlayLocal(string path, Action<string, bool> onEndMovie)
		{
			PlayLocal(path, true, onEndMovie);
		}

		public static void PlayLocal(string path, bool cancelOnInput, Action<string, bool> onEndMovie)
		{
			var controlMode = (cancelOnInput) ?
				FullScreenMovieControlMode.CancelOnInput : FullScreenMovieControlMode.Hidden;
			// Resolves against the DLC folder and forces forward slashes, since the platform
			// player expects them.
			path = Path.Combine(FileManager.DlcDir, path).Replace('\\', '/');
			//사운드도 나오려면 file:// 붙이면 안 됨
			// start to play movie
			Handheld.PlayFullScreenMovie(path, Color.black, controlMode);
			
			// Here the callback gets the combined full path, not the one passed in.
			if (onEndMovie != null)
				onEndMovie(path, cancelOnInput);
		}
	}	
}
