using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace SeltaTro.Tests
{
    // Mono's WinForms binds each window to the thread that made it, so every test that shows a
    // window runs on this one long-lived STA thread.
    static class UiThread
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static UiThread()
        {
            // Windows take focus, and SendKeys reaches them, only under a window manager, as on a desktop.
            try { Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false }); Thread.Sleep(1000); }
            catch (Exception) { }
            var thread = new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static T Run<T>(Func<T> func)
        {
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() => { try { result = func(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                if (!done.Wait(TimeSpan.FromSeconds(20))) throw new TimeoutException("the window did not close");
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        // Touches (clicks) the screen points that where() gives, in turn, once the dialog has shown itself.
        public static void ClickWhenShown(Func<System.Drawing.Point[]> where)
        {
            After(1000, () =>
            {
                var clicks = string.Join(" ", Array.ConvertAll(where(), p => string.Format("mousemove {0} {1} click 1 sleep 0.3", p.X, p.Y)));
                Process.Start(new ProcessStartInfo("xdotool", clicks) { UseShellExecute = false });
            });
        }

        // Types the keys into whatever window is active once the dialog has shown itself.
        public static void TypeWhenShown(string keys)
        {
            After(500, () => System.Windows.Forms.SendKeys.Send(keys));
        }

        public static void After(int milliseconds, Action action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = milliseconds };
            timer.Tick += (s, e) => { timer.Stop(); timer.Dispose(); action(); };
            timer.Start();
        }
    }
}
