/*
 * Wraps one native engine handle and drives it through the Api calls. Each constructor creates the
 * engine, hands the handle to a nested Fil helper, runs the reset() script and then starts a
 * background thread that calls Draw in a loop, sleeping Interval milliseconds between calls until
 * isDisposing is set. The playback and status methods pass the handle straight through, adding the
 * search paths as a null-terminated array where a script is played. Dispose ends the draw loop,
 * shuts down the native draw thread, deletes the engine and nulls the handle, so a second call
 * returns at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.IO;

namespace T2VCore
{
    public class Player
    {
        /// <summary>
        /// Written by the native create call through its pinned address and set back to null after
        /// deletion; null is what marks the player as disposed.
        /// </summary>
        unsafe private void* pT2V = null;
        List<string> searchPaths = new List<string>();

        /// <summary>
        /// Checked by the draw loop before each Draw, so setting it ends the loop after at most one
        /// more Draw and sleep.
        /// </summary>
        private bool isDisposing = false;
        private string outputFilename;
        private Fil fil;

        private Thread drawThread;
        private int interval;

        public string OutputFilename
        {
            get
            {
                return outputFilename;
            }
            // FileInfo.Create truncates an existing file, so each assignment starts an empty log.
            // addTvml returns early when the file is missing, so script text is only appended
            // after this setter has run.
            set
            {
                outputFilename = value;

                var fi = new System.IO.FileInfo(outputFilename);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
                fi.Create().Close();
            }
        }

        public Fil FIL
        {
            get
            {
                return fil;
            }
        }

        public List<string> SearchPaths
        {
            get
            {
                return searchPaths;
            }
        }

        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                // Clamping to 0 keeps the draw loop from passing a negative value to Thread.Sleep,
                // which treats -1 as an infinite wait.
                if (value < 0)
                {
                    value = 0;
                }
                interval = value;
            }
        }

        public unsafe string LogFile
        {
            get
            {
                return Api.T2V_GetLogFilePath(pT2V);
            }
        }

        public unsafe string LogDir
        {
            get
            {
                return Api.T2V_GetLogOutputPath(pT2V);
            }
        }

        public void onDraw()
        {
            while (!isDisposing)
            {
                Draw();
                Thread.Sleep(interval);
            }
        }

        /// <summary>
        /// Builds an array one slot longer than the list and leaves the last slot null. For
        /// example, ["a", "b"] becomes ["a", "b", null], and an empty list becomes [null].
        /// </summary>
        public string[] getSearchPath()
        {
            string[] result = new string[searchPaths.Count() + 1];
            searchPaths.CopyTo(result);
            result[result.Length-1] = null;
            return result;
        }

        unsafe public Player(int width, int height, bool fullScreen)
        {
            // fixed pins the field so the native call can write the new engine handle into it.
            fixed (void** pT2VPtr = &pT2V)
            {
                if (!Api.T2V_CreateEngine(width, height, fullScreen, pT2VPtr)) throw new Exception("player cannot create");
            }
            // The handle exists only from this point, so Fil, Reset and the draw thread must all
            // come after the create call.
            fil = new Fil(pT2V);
            Reset();
            startTimer();
        }

        unsafe public Player(Control control)
        {
            fixed (void** pT2VPtr = &pT2V)
            {
                // Takes the window handles of the control and of its form, the control's current
                // size, and false for the full-screen flag.
                if (!Api.T2V_CreateEngineEx(control.Handle, control.FindForm().Handle, control.Width, control.Height, false, pT2VPtr)) throw new Exception("player cannot create");
            }
            fil = new Fil(pT2V);
            Reset();
            startTimer();
        }

        unsafe void startTimer()
        {
            // The native draw thread is started before the managed loop begins calling Draw.
            Api.T2V_DrawThreadStart(pT2V);
            drawThread = new Thread(this.onDraw);
            drawThread.IsBackground = true;
            drawThread.SetApartmentState(ApartmentState.STA);
            drawThread.Start();
        }

        ~Player()
        {
            Dispose();
        }

        unsafe public void Dispose()
        {
            if (pT2V == null)
                return;

            // The flag, the short sleep and the join stop the draw loop before T2V_DrawThreadEnd
            // and T2V_DeleteEngine run, so no Draw call reaches a deleted engine.
            isDisposing = true;
            Thread.Sleep(100);
            drawThread.Abort();
            drawThread.Join();
            Api.T2V_DrawThreadEnd(pT2V);

            fixed (void** pT2VPtr = &pT2V)
            {
                // If deletion fails, the exception is thrown before pT2V is cleared, so the handle
                // is kept.
                if (!Api.T2V_DeleteEngine(pT2VPtr)) throw new Exception("player cannot delete");
                pT2V = null;
            }
        }

        public unsafe bool PlayFromFile(string filename)
        {
            return Api.T2V_PlayScriptFile(pT2V, filename, this.getSearchPath(), false);
        }

        public unsafe bool Play()
        {
            return Api.T2V_Play(pT2V);
        }

        /// <summary>
        /// The script is logged before it plays. The NoReset call differs from the file and reset
        /// paths, which use other entry points.
        /// </summary>
        public unsafe bool PlayFromScript(string tvml)
        {
            addTvml(tvml);
            return Api.T2V_PlayScriptNoReset(pT2V, tvml, this.getSearchPath(), false);
        }

        public unsafe bool Stop()
        {
            return Api.T2V_Stop(pT2V);
        }

        public unsafe bool Pause()
        {
            return Api.T2V_Pause(pT2V);
        }

        public unsafe bool Forward()
        {
            return Api.T2V_StepForwardLine(pT2V);
        }

        public unsafe bool Draw()
        {
            return Api.T2V_Draw(pT2V);
        }

        /// <summary>
        /// Resets the engine by playing the literal script reset() with the current search paths.
        /// </summary>
        public unsafe bool Reset()
        {
            return Api.T2V_PlayScript(pT2V, "reset()", this.getSearchPath(), false);
        }

        public unsafe bool IsPausing()
        {
            return Api.T2V_GetStatusPause(pT2V);
        }

        public unsafe bool IsPlaying()
        {
            return Api.T2V_GetStatusPlay(pT2V);
        }

        public unsafe bool IsSeeking()
        {
            return Api.T2V_GetStatusSeek(pT2V);
        }

        public unsafe bool IsSkipping()
        {
            return Api.T2V_GetStatusSkipProcessing(pT2V);
        }

        public unsafe bool DidPlayEnd()
        {
            return Api.T2V_DidPlayEnd(pT2V);
        }

        public unsafe bool ScriptExists()
        {
            return Api.T2V_GetStatusScriptSet(pT2V);
        }

        public unsafe int CurrentLineNumber()
        {
            int result;

            // -1 stands in for the line number when the native query fails.
            if (Api.T2V_GetLineNumber(pT2V, &result)) return result;
            else return -1;
        }

        public unsafe T2V_STATUS_INTERRUPT GetInterruptStatus()
        {
            T2V_STATUS_INTERRUPT result;

            if (Api.T2V_GetStatusInterruptPlay(pT2V, &result)) return result;
            else return T2V_STATUS_INTERRUPT.T2V_STATUS_INTERRUPT_NONE;
        }

        /// <summary>
        /// A non-positive percent sends 50 with the final flag true. A positive percent is sent as
        /// given with false, so SetVolume(0) sends (50, 0, 100, true), SetVolume(80) sends (80, 0,
        /// 100, false), and values above 100 pass through unchanged.
        /// </summary>
        public unsafe bool SetVolume(int percent)
        {
            if (percent <= 0)
            {
                return Api.T2V_SetVolume(pT2V, 50, 0, 100, true);
            }
            else
            {
                return Api.T2V_SetVolume(pT2V, percent, 0, 100, false);
            }
        }

        /// <summary>
        /// Does nothing when no output file is named or the file is missing, and swallows any I/O
        /// exception. Trailing whitespace is trimmed and exactly one newline is added, so "a()\n\n"
        /// is written as "a()" followed by Environment.NewLine.
        /// </summary>
        private void addTvml(string atvml)
        {
            if (!string.IsNullOrEmpty(OutputFilename))
            {
                try
                {
                    FileInfo fi = new FileInfo(OutputFilename);
                    if (!fi.Exists)
                    {
                        return;
                    }
                    
                    using (StreamWriter twr = fi.AppendText())
                    {
                        twr.Write(atvml.TrimEnd() + Environment.NewLine);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Holds its own copy of the engine handle, taken when the Player constructor creates it,
        /// and wraps the engine's Fil calls.
        /// </summary>
        public unsafe class Fil
        {
            void* pT2V;

            public Fil(void* ptr)
            {
                this.pT2V = ptr;
            }
            public int Count
            {
                get
                {
                    uint result;
                    // A failed query is reported as zero loaded items rather than as an error.
                    if (!Api.T2V_GetNumberOfLoadedFil(this.pT2V, &result)) return 0;
                    return (int)result;
                }
            }

            public int Load(string filename)
            {
                uint index;

                if (!Api.T2V_LoadFil(this.pT2V, filename, &index)) throw new Exception("cannot load fil: " + filename);
                return (int)index;
            }

            public unsafe bool Remove(string name)
            {
                return Api.T2V_RemoveFil(this.pT2V, name);
            }

            public unsafe bool Exists(string name)
            {
                return Api.T2V_GetFilExist(this.pT2V, name);
            }

            /// <summary>
            /// Two-call pattern: the first call, with a null buffer, only reports the needed size,
            /// and the second fills a StringBuilder with that capacity. If either call fails, an
            /// exception is thrown.
            /// </summary>
            public string Item(int index)
            {
                uint size;
                if (Api.T2V_GetFilName(this.pT2V, (uint)index, &size, null))
                {
                    var result = new StringBuilder((int)size);
                    if (Api.T2V_GetFilName(this.pT2V, (uint)index, &size, result)) return result.ToString();
                }
                throw new Exception("FIL not found: " + index);
            }

            public unsafe bool RemoveAll()
            {
                return Api.T2V_RemoveFilAll(this.pT2V);
            }

            public int LoadFromDir(string dirname)
            {
                return LoadFromDir(dirname, true);
            }

            /// <summary>
            /// Returns the count written by the native call, or 0 when that call fails; the
            /// one-argument overload always passes true for reset.
            /// </summary>
            public int LoadFromDir(string dirname, bool reset)
            {
                uint length;
                if (!Api.T2V_LoadFilFromPath(this.pT2V, dirname, reset, &length)) return 0;
                return (int)length;
            }

            public string FilToTVML(string filScript)
            {
                return FilToTVML("default", filScript);
            }

            /// <summary>
            /// The one-argument overload supplies "default" as the name; both overloads pass -1 for
            /// the last two arguments.
            /// </summary>
            public string FilToTVML(string filName, string filScript)
            {
                return Api.T2V_FilProcess(this.pT2V, filName, filScript, -1, -1);
            }
        }
    }
}
