// Stand-in for the HttpsUtility SIMPL# library's SimplHttpsClient, which no registry serves: only the members
// that the IP2USB module uses, making real HTTPS GETs with .NET's HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Crestron.SimplSharp;

namespace HttpsUtility.Symbols
{
    public delegate void SimplHttpsClientResponseDelegate( ushort statusCode, SimplSharpString responseUrl, SimplSharpString content, int contentLength );

    public class SimplHttpsClient
    {
        // The device answers with a self-signed certificate.
        static readonly HttpClient client = new HttpClient( new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator
        } );

        public SimplHttpsClientResponseDelegate SimplHttpsClientResponse;

        // Returns at once; the answer goes to SimplHttpsClientResponse. Headers are "Name: value" pairs, several
        // separated by '|'. When no answer comes (refused, unreachable), the task fails and nothing is called.
        public void SendGet( string url, string headers )
        {
            HttpRequestMessage request = new HttpRequestMessage( HttpMethod.Get, url );
            foreach ( string header in headers.Split( '|', StringSplitOptions.RemoveEmptyEntries ) )
            {
                int colon = header.IndexOf( ':' );
                request.Headers.TryAddWithoutValidation( header.Substring( 0, colon ).Trim(), header.Substring( colon + 1 ).Trim() );
            }
            Task.Run( async () =>
            {
                HttpResponseMessage response = await client.SendAsync( request );
                string body = await response.Content.ReadAsStringAsync();
                SimplHttpsClientResponse( (ushort)response.StatusCode, new SimplSharpString( response.RequestMessage.RequestUri.ToString() ), new SimplSharpString( body ), body.Length );
            } );
        }
    }
}
