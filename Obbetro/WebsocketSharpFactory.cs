/*
 * Builds a WebSocketSharp connection to the absolute form of the configured URI, wrapped in an
 * adapter for the Phoenix socket.
 */
using Phoenix;
using WebSocketSharp;

namespace Obbetro
{
    public sealed class WebsocketSharpFactory : IWebsocketFactory
    {
        public IWebsocket Build(WebsocketConfiguration config)
        {
            var con = new WebSocket(config.uri.AbsoluteUri);
            return new WebsocketSharpAdapter(con, config);
        }
    }
}
