/*
 * Loads a native player library at run time and binds its exported functions, by name, to delegate
 * fields. The constructor loads the library, calls its Initialize export with the host window
 * handle and border, and then resolves every other export. A missing export or a failed step
 * throws. Some delegates are called directly by other code, while position, volume, mute, size and
 * movie id go through properties. Disposal, whether explicit or from the finalizer, calls the
 * library's Finalize export and frees the module.
 */
using System;
using System.Runtime.InteropServices;

namespace TordeTor
{
	internal class PlayerEngine : IDisposable
	{
		/// <summary>
		/// Module handle from LoadLibrary; 0 means nothing is loaded, and Dispose checks it.
		/// </summary>
		private Int32 hModule;
		/// <summary>
		/// Cached mute state; it reflects only what was set through Mute and is never read back
		/// from the engine.
		/// </summary>
		private Boolean Muted;
		
		/// <summary>
		/// Each delegate type mirrors the signature of one export, and its field is bound in the
		/// constructor; a signature that does not match the native function corrupts the call.
		/// </summary>
		internal delegate Boolean	Engine_CloseMovie			();
		internal Engine_CloseMovie	CloseMovie;
        internal delegate Boolean	Engine_PrevChapter			();
		internal Engine_PrevChapter	PrevChapter;
        internal delegate Boolean	Engine_Play					();
		internal Engine_Play		Play;
        internal delegate Boolean	Engine_Pause				();
		internal Engine_Pause		Pause;
        internal delegate Boolean	Engine_Stop					();
		internal Engine_Stop		Stop;
        internal delegate Boolean	Engine_NextChapter			();
		internal Engine_NextChapter	NextChapter;
        internal delegate Boolean	Engine_GotoTitle			();
		internal Engine_GotoTitle	GotoTitle;
        internal delegate Boolean	Engine_GotoChapter			(Int32 p);
		internal Engine_GotoChapter	GotoChapter;
		internal delegate Int32		Engine_GetNumChapters		();
		internal Engine_GetNumChapters GetNumChapters;
		/// <summary>
		/// Takes the file name as raw bytes and binds to the export named "OpenMovieFile", not
		/// "OpenFile".
		/// </summary>
		internal delegate Boolean	Engine_OpenFile				(Byte[] filename);
		internal Engine_OpenFile	OpenFile;
		internal delegate Boolean	Engine_OpenDVD				(Byte[] path);
		internal Engine_OpenDVD		OpenDVD;
		internal delegate Boolean	Engine_SetTransformFilter	(Int32 addr);
		internal Engine_SetTransformFilter SetTransformFilter;
        internal delegate Boolean	Engine_SetPosition			(Single p);
		private Engine_SetPosition	SetPosition;
        internal delegate Single		Engine_GetPosition			();
		private Engine_GetPosition	GetPosition;
        internal delegate Boolean	Engine_SetVolume			(Single v);
		private Engine_SetVolume	SetVolume;
        internal delegate Single		Engine_GetVolume			();
		private Engine_GetVolume	GetVolume;
        internal delegate Boolean	Engine_Mute					();
		/// <summary>
		/// Lower-case because the class also has a property named Mute, and C# does not let a field
		/// and a property share a name.
		/// </summary>
		private Engine_Mute			setMute;
        internal delegate Boolean	Engine_UnMute				();
		private Engine_UnMute		UnMute;
		internal delegate Int32		Engine_GetMovieLength		();
		internal Engine_GetMovieLength		GetMovieLength;
		internal delegate Int32		Engine_GetMovieWidth		();
		internal Engine_GetMovieWidth		GetMovieWidth;
		internal delegate Int32		Engine_GetMovieHeight		();
		internal Engine_GetMovieHeight		GetMovieHeight;
		internal delegate Boolean	Engine_GoFullScreen			(IntPtr HWND);
		internal Engine_GoFullScreen		GoFullScreen;
		internal delegate void		Engine_WindowSizeChange		();
		internal Engine_WindowSizeChange	WindowSizeChange;
		internal delegate IntPtr	Engine_GetMovieId			();
		private Engine_GetMovieId	GetMovieId;

        /// <summary>
        /// Throws if the library cannot be loaded, if Initialize returns false, or if any later
        /// export is not found.
        /// </summary>
        internal PlayerEngine(String dllPath, IntPtr WindowHandle, Int32 border)
		{			
			hModule = Win32API.LoadLibrary(dllPath);
			// LoadLibrary returns 0 on failure.
			if(hModule == 0)
				throw new Exception("Unable to load player engine: "+dllPath);
			// Initialize runs before the other exports are resolved and is not kept as a field.
			Engine_Initialize Initialize		= (Engine_Initialize)GetDLLDelegate<Engine_Initialize>("Initialize");
			if(!Initialize(WindowHandle, border))
				throw new Exception("Unable to initialize engine");
			
			SetPosition			= (Engine_SetPosition)		GetDLLDelegate<Engine_SetPosition>("SetPosition");
			GetPosition			= (Engine_GetPosition)		GetDLLDelegate<Engine_GetPosition>("GetPosition");
			CloseMovie			= (Engine_CloseMovie)		GetDLLDelegate<Engine_CloseMovie>("CloseMovie");
            PrevChapter			= (Engine_PrevChapter)		GetDLLDelegate<Engine_PrevChapter>("PrevChapter");
            Play				= (Engine_Play)				GetDLLDelegate<Engine_Play>("Play");
            Pause				= (Engine_Pause)			GetDLLDelegate<Engine_Pause>("Pause");
            Stop				= (Engine_Stop)				GetDLLDelegate<Engine_Stop>("Stop");
            NextChapter			= (Engine_NextChapter)		GetDLLDelegate<Engine_NextChapter>("NextChapter");
            GotoChapter			= (Engine_GotoChapter)		GetDLLDelegate<Engine_GotoChapter>("GotoChapter");
            GotoTitle			= (Engine_GotoTitle)		GetDLLDelegate<Engine_GotoTitle>("GotoTitle");
			OpenFile			= (Engine_OpenFile)			GetDLLDelegate<Engine_OpenFile>("OpenMovieFile");
			OpenDVD				= (Engine_OpenDVD)			GetDLLDelegate<Engine_OpenDVD>("OpenDVD");
			SetVolume			= (Engine_SetVolume)		GetDLLDelegate<Engine_SetVolume>("SetVolume");
			GetVolume			= (Engine_GetVolume)		GetDLLDelegate<Engine_GetVolume>("GetVolume");
			setMute				= (Engine_Mute)				GetDLLDelegate<Engine_Mute>("Mute");
			UnMute				= (Engine_UnMute)			GetDLLDelegate<Engine_UnMute>("UnMute");
			SetTransformFilter	= (Engine_SetTransformFilter) GetDLLDelegate<Engine_SetTransformFilter>("SetTransformFilter");
			GetNumChapters		= (Engine_GetNumChapters)	GetDLLDelegate<Engine_GetNumChapters>("GetNumChapters");
			GetMovieLength		= (Engine_GetMovieLength)	GetDLLDelegate<Engine_GetMovieLength>("GetMovieLength");
			GetMovieWidth		= (Engine_GetMovieWidth)	GetDLLDelegate<Engine_GetMovieWidth>("GetMovieWidth");
			GetMovieHeight		= (Engine_GetMovieHeight)	GetDLLDelegate<Engine_GetMovieHeight>("GetMovieHeight");
			GoFullScreen		= (Engine_GoFullScreen)		GetDLLDelegate<Engine_GoFullScreen>("GoFullScreen");
            GetMovieId          = (Engine_GetMovieId)       GetDLLDelegate<Engine_GetMovieId>("GetMovieId");
            WindowSizeChange    = (Engine_WindowSizeChange) GetDLLDelegate<Engine_WindowSizeChange>("WindowSizeChange");
		}

		/// <summary>
		/// Looks up an export with GetProcAddress and wraps it in a delegate of the type given as
		/// the type argument. A zero address throws with the export name, and the caller casts the
		/// result to the concrete delegate type.
		/// </summary>
		private Delegate GetDLLDelegate<type>(String name)
		{
			IntPtr ptr = Win32API.GetProcAddress(hModule, name);
			if(ptr.ToInt32() == 0)
				throw new Exception("Function not  found: "+name);
			return Marshal.GetDelegateForFunctionPointer(ptr, typeof(type));
		}

        /// <summary>
        /// Initialize and Finalize are resolved only when needed, in the constructor and in
        /// Dispose.
        /// </summary>
        internal delegate Boolean Engine_Initialize					(IntPtr HWND, Int32 border);
		internal delegate Boolean Engine_Finalize					();

		/// <summary>
		/// Lets the library be finalized and freed even if Dispose is never called.
		/// </summary>
		~PlayerEngine()
		{
			((IDisposable)this).Dispose();
		}
		
		internal Single Volume
		{
			// Falls back to 0.5 if GetVolume raises an access violation.
			get { Single vol = 0.5f; try { vol = GetVolume(); } catch(System.AccessViolationException) { } return vol; }
			set { SetVolume(value); }
		}
		
		internal Boolean Mute
		{
			// Returns the cached value; the engine is not asked.
			get { return Muted; }
			set 
			{ 
				Muted = value;
				// true calls the "Mute" export and false calls "UnMute", after the cache is
				// updated.
				if(Muted == true)
				{
					setMute();
				}
				else
				{
					UnMute();
				}
			}
		}
		
		internal Single Position
		{
			// Passed straight through; the engine defines the units.
			get { return GetPosition(); }
			set { SetPosition(value); }
		}

		internal Int32 Width
		{
			get { return GetMovieWidth(); }
		}

		internal Int32 Height
		{
			get { return GetMovieHeight(); }
		}
		
	    internal String MovieId
		{
			// Reads an ANSI string from the pointer the engine returns; a null pointer gives null.
			get { return Marshal.PtrToStringAnsi(GetMovieId()); }
		}

		void IDisposable.Dispose()
		{
			// unload dll and dispose engine
			if(hModule != 0)
			{
				// Errors from finding or running Finalize are swallowed so that FreeLibrary still
				// runs.
				try
				{
					Engine_Finalize Finalize = (Engine_Finalize) GetDLLDelegate<Engine_Finalize>("Finalize");
					Finalize();
				}
				catch(Exception) { }
				Win32API.FreeLibrary(hModule);
			}
			// Resetting to 0 makes a second Dispose, such as the finalizer after an explicit
			// Dispose, skip unloading.
			hModule = 0;
		}
    }
}
