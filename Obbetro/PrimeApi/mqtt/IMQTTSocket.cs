/*
 * Topic-based socket contract. Publish accepts only a topic, with no payload parameter.
 */
namespace Obbetro.PrimeApi.mqtt
{
    internal interface IMQTTSocket
    {
        void Connect();

        void Subscribe(string topic);

        void UnSubscribe(string topic);

        void Publish(string topic);

        void Disconnect();
    }
}
