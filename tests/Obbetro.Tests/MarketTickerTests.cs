/*
 * Connects a MarketTicker to the fixture's feed_ip, subscribes NSE token 2885 and waits up to 15
 * seconds for a tick on it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obbetro.PrimeApi;
using Xunit;

namespace Obbetro.Tests
{
    [Collection("server")]
    public class MarketTickerTests
    {
        private readonly ServerFixture _server;

        public MarketTickerTests(ServerFixture server) { _server = server; }

        [Fact]
        public async Task A_subscribed_token_gets_price_ticks()
        {
            var ticker = new MarketTicker(_server.Settings["feed_ip"], true, 5, 50, false);
            var tick = new TaskCompletionSource<FullMarketTick>();
            // Only ticks for 2885 complete the task; TrySetResult ignores later ticks instead of
            // throwing.
            ticker.PriceUpdateEvent += t => { if (t.InstrumentToken == 2885) tick.TrySetResult(t); };
            ticker.Connect();

            ticker.SubscribeMktPriceFeed(new List<Tuple<int, int>> { Tuple.Create((int)Exchange.NSE, 2885) }, false);

            // WhenAny returns whichever finishes first; Same fails the test when the delay wins.
            Assert.Same(tick.Task, await Task.WhenAny(tick.Task, Task.Delay(TimeSpan.FromSeconds(15))));
            var received = await tick.Task;
            Assert.Equal((int)Exchange.NSE, received.Exchange);
            Assert.True(received.LastTradedPrice > 0);
        }
    }
}
