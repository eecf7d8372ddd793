using System;
using Solmevio.DataCollection;
using UnityEngine;
using Xunit;

namespace Tests.Library
{
    public class DataCollectionTests
    {
        [Fact]
        public void SendingTheErrorsLeavesTheRequestsDailyScheduleAsItWas()
        {
            PlayerPrefs.SetString("DataCollection.Requests.LastSend", DateTime.UtcNow.AddDays(-2).Ticks.ToString());
            Assert.True(new RequestDataCollector().SendRule.CanSend);

            new ErrorDataCollector().ClearSave();

            Assert.True(new RequestDataCollector().SendRule.CanSend);
        }
    }
}
