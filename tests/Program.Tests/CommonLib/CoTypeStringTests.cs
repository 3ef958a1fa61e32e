/*
 * Checks that CoTypeString.TimeToStringII writes a span as days.hh:mm:ss.fff and StringToTimeSpan
 * reads it back, also accepting hours past 24 and bare seconds, and rejecting a non-numeric field.
 */
using System;
using CommonLib;
using Xunit;

namespace Program.Tests.CommonLib
{
    public class CoTypeStringTests
    {
        [Fact]
        public void TimeTextReadsBackAsTheSameSpan()
        {
            var ts = new TimeSpan(1, 2, 3, 4, 500);
            Assert.Equal("1.02:03:04.500", CoTypeString.TimeToStringII(ts));
            Assert.Equal(ts, CoTypeString.StringToTimeSpan(CoTypeString.TimeToStringII(ts)));
            // 27 hours carries into 1 day and 3 hours, and ".25" is read as a quarter second, 250
            // ms.
            Assert.Equal(new TimeSpan(0, 27, 0, 1, 250), CoTypeString.StringToTimeSpan("27:00:01.25"));
            Assert.Equal(TimeSpan.FromSeconds(12.5), CoTypeString.StringToTimeSpan("12.5"));
            Assert.Throws<FormatException>(() => CoTypeString.StringToTimeSpan("1:x:3"));
        }
    }
}
