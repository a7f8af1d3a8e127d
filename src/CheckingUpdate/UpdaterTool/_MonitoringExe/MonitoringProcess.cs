/*
 * Checks whether a process with a given ID is running, either once or repeatedly as a stream.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Linq;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool._MonitoringExe
{
    public class MonitoringProcess
    {
        public MonitoringProcess(int processID)
        {
            this.ProcessID = processID;
        }

        public bool IsAlive()
        {
            var processes = Process.GetProcesses();
            return processes.Any(p => p.Id == ProcessID);
        }

        public IObservable<bool> IsAliveAsObserable()
        {
            // Each inner sequence ticks every five seconds and completes after 100 ticks, about
            // 500 seconds. Repeat then subscribes again, so a liveness result is emitted every
            // five seconds with no end.
            return Observable.Repeat(Observable.Interval(
                TimeSpan.FromSeconds(5)).Take(100)).Select(_ => IsAlive());
        }

        private int ProcessID { get; }
    }
}
