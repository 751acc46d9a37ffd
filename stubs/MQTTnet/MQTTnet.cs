// Stand-in for the MQTTnet 2.x client library (NuGet serves only MQTTnet 5.x, which has no net48 build).
// Written from its only caller, GALNOTIA/mqtt/PrimeMQTTSocket.cs: the members it calls, as a small working
// MQTT 3.1.1 client over plain TCP: CONNECT/CONNACK, SUBSCRIBE, UNSUBSCRIBE, PUBLISH at QoS 0 both ways,
// PINGREQ keep-alive and DISCONNECT. Connected, Disconnected and ApplicationMessageReceived are raised as
// (sender, e) events on the client's reader thread; Disconnected is also raised when a connect attempt fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Exceptions;
using MQTTnet.Protocol;

namespace MQTTnet
{
    public class MqttFactory
    {
        public IMqttClient CreateMqttClient()
        {
            return new MqttClient();
        }
    }

    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(MqttApplicationMessage applicationMessage)
        {
            ApplicationMessage = applicationMessage;
        }

        public MqttApplicationMessage ApplicationMessage { get; }
    }
}

namespace MQTTnet.Exceptions
{
    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(string message) : base(message) { }
    }
}

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel : byte
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }
}

namespace MQTTnet.Client
{
    public interface IMqttClientOptions
    {
        string ClientId { get; }
        string Server { get; }
        int Port { get; }
        bool CleanSession { get; }
        TimeSpan KeepAlivePeriod { get; }
    }

    public class MqttClientOptions : IMqttClientOptions
    {
        public string ClientId { get; set; }
        public string Server { get; set; }
        public int Port { get; set; } = 1883;
        public bool CleanSession { get; set; }
        public TimeSpan KeepAlivePeriod { get; set; } = TimeSpan.FromSeconds(15);
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithClientId(string clientId)
        {
            options.ClientId = clientId;
            return this;
        }

        public MqttClientOptionsBuilder WithTcpServer(string server, int? port = null)
        {
            options.Server = server;
            if (port.HasValue) options.Port = port.Value;
            return this;
        }

        public MqttClientOptionsBuilder WithCleanSession(bool value = true)
        {
            options.CleanSession = value;
            return this;
        }

        public IMqttClientOptions Build()
        {
            return options;
        }
    }

    public class MqttClientConnectedEventArgs : EventArgs
    {
    }

    public class MqttClientDisconnectedEventArgs : EventArgs
    {
    }

    public interface IMqttClient : IDisposable
    {
        bool IsConnected { get; }
        event EventHandler<MqttClientConnectedEventArgs> Connected;
        event EventHandler<MqttClientDisconnectedEventArgs> Disconnected;
        event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;
        Task ConnectAsync(IMqttClientOptions options);
        Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce);
        Task UnsubscribeAsync(string topic);
        Task PublishAsync(string topic, string payload = null);
    }

    public class MqttClient : IMqttClient
    {
        private readonly object writeLock = new object();
        private TcpClient tcpClient;
        private NetworkStream stream;
        private Timer keepAliveTimer;
        private int packetIdentifier;
        private bool disposed;

        public bool IsConnected { get; private set; }
        public event EventHandler<MqttClientConnectedEventArgs> Connected;
        public event EventHandler<MqttClientDisconnectedEventArgs> Disconnected;
        public event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;

        public async Task ConnectAsync(IMqttClientOptions options)
        {
            if (disposed) throw new ObjectDisposedException(nameof(MqttClient));
            Close();
            try
            {
                var client = new TcpClient();
                await client.ConnectAsync(options.Server, options.Port);
                tcpClient = client;
                stream = client.GetStream();
                var body = new MemoryStream();
                WriteString(body, "MQTT");
                body.WriteByte(4);                                   // protocol level 3.1.1
                body.WriteByte((byte)(options.CleanSession ? 0x02 : 0x00));
                var keepAlive = (int)options.KeepAlivePeriod.TotalSeconds;
                body.WriteByte((byte)(keepAlive >> 8));
                body.WriteByte((byte)keepAlive);
                WriteString(body, options.ClientId ?? "");
                Send(0x10, body.ToArray());
                var connAck = await ReadPacketAsync(stream);
                if (connAck == null || connAck.Item1 >> 4 != 2 || connAck.Item2.Length < 2 || connAck.Item2[1] != 0)
                    throw new MqttCommunicationException("Connecting with the MQTT server failed" + (connAck != null && connAck.Item2.Length > 1 ? " (return code " + connAck.Item2[1] + ")." : "."));
                IsConnected = true;
                keepAliveTimer = new Timer(_ => Ping(), null, TimeSpan.FromTicks(options.KeepAlivePeriod.Ticks / 2), TimeSpan.FromTicks(options.KeepAlivePeriod.Ticks / 2));
            }
            catch (Exception)
            {
                Close();
                Disconnected?.Invoke(this, new MqttClientDisconnectedEventArgs());
                throw;
            }
            var readStream = stream;
            var reader = new Thread(() => ReceiveLoop(readStream)) { IsBackground = true, Name = "MQTT receive" };
            reader.Start();
            Connected?.Invoke(this, new MqttClientConnectedEventArgs());
        }

        /// <summary>
        /// SubscribeAsync completes as soon as the packet is written, and the receive loop reads
        /// and drops the broker's SUBACK (UnsubscribeAsync and UNSUBACK work the same way). MQTTnet
        /// waits for that acknowledgement.
        /// </summary>
        public Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce)
        {
            var body = new MemoryStream();
            WritePacketIdentifier(body);
            WriteString(body, topic);
            body.WriteByte((byte)qualityOfServiceLevel);
            Send(0x82, body.ToArray());
            return Task.CompletedTask;
        }

        public Task UnsubscribeAsync(string topic)
        {
            var body = new MemoryStream();
            WritePacketIdentifier(body);
            WriteString(body, topic);
            Send(0xA2, body.ToArray());
            return Task.CompletedTask;
        }

        public Task PublishAsync(string topic, string payload = null)
        {
            var body = new MemoryStream();
            WriteString(body, topic);
            var bytes = Encoding.UTF8.GetBytes(payload ?? "");
            body.Write(bytes, 0, bytes.Length);
            Send(0x30, body.ToArray());
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            disposed = true;
            if (IsConnected)
            {
                try { Send(0xE0, new byte[0]); } catch (Exception) { }
            }
            Close();
        }

        /// <summary>
        /// Ping only writes a PINGREQ every half keep-alive period, and the receive loop discards
        /// the replies. A silent broker is therefore noticed only when the socket read ends, unlike
        /// MQTTnet, which disconnects when no PINGRESP arrives in time.
        /// </summary>
        private void Ping()
        {
            try { Send(0xC0, new byte[0]); } catch (Exception) { }
        }

        private void ReceiveLoop(NetworkStream readStream)
        {
            try
            {
                Tuple<byte, byte[]> packet;
                while ((packet = ReadPacketAsync(readStream).Result) != null)
                {
                    // Incoming PUBLISH packets are parsed as QoS 0: no packet identifier is
                    // skipped and no PUBACK is sent. A message delivered at QoS 1 or 2 would thus
                    // carry two identifier bytes at the start of its payload, whereas MQTTnet
                    // handles those levels.
                    if (packet.Item1 >> 4 != 3) continue;             // only PUBLISH carries data to the caller
                    var body = packet.Item2;
                    var topicLength = (body[0] << 8) | body[1];
                    var topic = Encoding.UTF8.GetString(body, 2, topicLength);
                    var offset = 2 + topicLength;
                    var payload = new byte[body.Length - offset];
                    Array.Copy(body, offset, payload, 0, payload.Length);
                    try
                    {
                        ApplicationMessageReceived?.Invoke(this, new MqttApplicationMessageReceivedEventArgs(new MqttApplicationMessage { Topic = topic, Payload = payload }));
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("MQTT message handler failed: " + exception.Message);
                    }
                }
            }
            catch (Exception)
            {
            }
            if (readStream != stream || disposed) return;
            Close();
            Disconnected?.Invoke(this, new MqttClientDisconnectedEventArgs());
        }

        private void Close()
        {
            IsConnected = false;
            keepAliveTimer?.Dispose();
            keepAliveTimer = null;
            lock (writeLock) stream = null;
            tcpClient?.Close();
            tcpClient = null;
        }

        private void Send(byte header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            var length = body.Length;
            do
            {
                var digit = (byte)(length % 128);
                length /= 128;
                packet.WriteByte((byte)(length > 0 ? digit | 0x80 : digit));
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            lock (writeLock)
            {
                if (stream == null) throw new MqttCommunicationException("The client is not connected.");
                stream.Write(packet.ToArray(), 0, (int)packet.Length);
            }
        }

        private static async Task<Tuple<byte, byte[]>> ReadPacketAsync(NetworkStream readStream)
        {
            var header = await ReadExactlyAsync(readStream, 1);
            if (header == null) return null;
            int length = 0, multiplier = 1;
            byte[] digit;
            do
            {
                digit = await ReadExactlyAsync(readStream, 1);
                if (digit == null) return null;
                length += (digit[0] & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((digit[0] & 0x80) != 0);
            var body = length == 0 ? new byte[0] : await ReadExactlyAsync(readStream, length);
            return body == null ? null : Tuple.Create(header[0], body);
        }

        private static async Task<byte[]> ReadExactlyAsync(NetworkStream readStream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = await readStream.ReadAsync(buffer, read, count - read);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        private void WritePacketIdentifier(Stream body)
        {
            var id = Interlocked.Increment(ref packetIdentifier) % 65535 + 1;
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
        }

        private static void WriteString(Stream body, string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            body.WriteByte((byte)(bytes.Length >> 8));
            body.WriteByte((byte)bytes.Length);
            body.Write(bytes, 0, bytes.Length);
        }
    }
}
