/*
 * Runs PrimeMQTTSocket against the fixture's MQTT port. Events are collected into a
 * BlockingCollection or TaskCompletionSources so the test thread can wait on them. The first test
 * subscribes to market data and checks that data stops after unsubscribing. The second publishes
 * account messages through a separate MQTTnet client and checks how they are decoded. Both repeat
 * Subscribe in a loop, because subscribing can be dropped until the socket's connect finishes.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Feeds;
using GALNOTIA.mqtt;
using MQTTnet;
using MQTTnet.Client;
using Xunit;

namespace Obbetro.Tests
{
    [Collection("server")]
    public class MqttTests
    {
        private readonly ServerFixture _server;

        public MqttTests(ServerFixture server) { _server = server; }

        [Fact]
        public void A_subscribed_token_gets_market_data_until_unsubscribed()
        {
            var socket = new PrimeMQTTSocket("MqttTests", "127.0.0.1", _server.MqttPort);
            // The event handler adds from the socket's thread, and the test thread takes items
            // with a timeout.
            var feeds = new BlockingCollection<MarketDataDetailed>();
            socket.MarketFeedEvent += feeds.Add;
            socket.Connect();
            // The format of Main.MakeTopicForAToken: public/<stream>/<exchange>/<token>.
            var topic = "public/" + (int)DataStreams.MarketDataDetailed + "/" + (int)Exchange.NSE + "/2885";

            MarketDataDetailed feed = null;
            // Subscribe is dropped while Connect (async void) has not finished yet, so ask again until data comes.
            for (var i = 0; i < 15 && feed == null; i++) { socket.Subscribe(topic); feeds.TryTake(out feed, 1000); }
            Assert.NotNull(feed);
            Assert.Equal((int)Exchange.NSE, feed.Exchange);
            Assert.Equal(2885, feed.InstrumentToken);
            Assert.True(feed.LastTradePrice > 0);

            // Waits 1.5 seconds so messages already in flight arrive, drains them, then expects
            // nothing for 2.5 seconds.
            socket.UnSubscribe(topic);
            Thread.Sleep(1500);
            while (feeds.TryTake(out feed)) { }
            Assert.False(feeds.TryTake(out feed, 2500));
            socket.Disconnect();
        }

        [Fact]
        public async Task Account_streams_are_decoded_from_json_and_text()
        {
            var socket = new PrimeMQTTSocket("MqttTests", "127.0.0.1", _server.MqttPort);
            // Each TaskCompletionSource completes once; repeated messages across retries are
            // ignored by TrySetResult.
            var fund = new TaskCompletionSource<StaticMargins>();
            var alert = new TaskCompletionSource<string>();
            socket.FundUpdateEvent += f => fund.TrySetResult(f);
            socket.MtmAlertEvent += m => alert.TrySetResult(m);
            socket.Connect();
            var publisher = new MqttFactory().CreateMqttClient();
            await publisher.ConnectAsync(new MqttClientOptionsBuilder().WithClientId("MqttTestsPublisher").WithTcpServer("127.0.0.1", _server.MqttPort).Build());
            // The same public/<stream>/<exchange>/<token> form, here with 1 and 0 as the last two
            // parts.
            var fundTopic = "public/" + (int)DataStreams.FundUpdateForProOrDealer + "/1/0";
            var alertTopic = "public/" + (int)DataStreams.MtmAlertForDealer + "/1/0";

            // Up to 15 rounds, each one subscribing again, publishing both messages and waiting up
            // to 700 ms after a 300 ms pause.
            for (var i = 0; i < 15 && !(fund.Task.IsCompleted && alert.Task.IsCompleted); i++)
            {
                socket.Subscribe(fundTopic);
                socket.Subscribe(alertTopic);
                await Task.Delay(300);
                // A JSON body that must be decoded into StaticMargins fields.
                await publisher.PublishAsync(fundTopic, "{\"Available\":1500.5,\"PayIn\":200}");
                // A plain-text body that must come through as the alert string unchanged.
                await publisher.PublishAsync(alertTopic, "CLIENT1 MTM loss crossed 80%");
                await Task.WhenAny(Task.WhenAll(fund.Task, alert.Task), Task.Delay(700));
            }
            Assert.True(fund.Task.IsCompleted && alert.Task.IsCompleted);
            var margins = await fund.Task;
            Assert.Equal(1500.5, margins.Available);
            Assert.Equal(200, margins.PayIn);
            Assert.Equal("CLIENT1 MTM loss crossed 80%", await alert.Task);
            publisher.Dispose();
            socket.Disconnect();
        }
    }
}
