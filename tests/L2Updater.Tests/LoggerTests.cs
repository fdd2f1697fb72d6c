/*
 * Checks that the static logger keeps every line when 50 threads log at once and tags each line
 * with its level. It also checks that the one-argument overload logs at Info. A fresh id picks
 * this run's lines out of the shared log file.
 */
using L2Updater.Updater.Logging;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Updater.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LogAppendsLevelAndTextFromSeveralThreads()
        {
            var id = Guid.NewGuid().ToString("N");
            Parallel.For(0, 50, i => Logger.Log(Logger.Level.Error, id + " " + i));
            Logger.Log(id + " done");

            var lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "L2Updater.log")).Where(x => x.Contains(id)).ToList();
            Assert.Equal(50, lines.Count(x => x.Contains(" Error " + id + " ")));
            Assert.Contains(lines, x => x.EndsWith(" Info " + id + " done"));
        }
    }
}
