using System.Collections.Generic;

namespace Talrovel.Generic.Threading
{
    /// <summary>
    /// Führt die laufenden länger dauernden Arbeiten, z.B. für eine Fortschrittsanzeige.
    /// </summary>
    public class TimeConsumingJobManager
    {
        private readonly List<ITimeConsumingJob> _runningJobs = new List<ITimeConsumingJob>();

        /// <summary>
        /// Die Arbeiten, die begonnen und noch nicht beendet sind.
        /// </summary>
        public IEnumerable<ITimeConsumingJob> RunningJobs
        {
            get { return _runningJobs; }
        }

        /// <summary>
        /// Beginnt eine Arbeit mit der Beschreibung.
        /// </summary>
        public ITimeConsumingJob StartJob(string description)
        {
            var job = new TimeConsumingJob(this, description);
            _runningJobs.Add(job);
            return job;
        }

        private class TimeConsumingJob : ITimeConsumingJob
        {
            private readonly TimeConsumingJobManager _manager;

            public TimeConsumingJob(TimeConsumingJobManager manager, string description)
            {
                _manager = manager;
                Description = description;
            }

            public string Description { get; private set; }

            public void End()
            {
                _manager._runningJobs.Remove(this);
            }
        }
    }
}
