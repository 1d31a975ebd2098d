using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Xunit;

namespace Clipper.Libraries.ARI.Tests {
    /// <summary>
    /// Asks ServiceBroker as ASP.NET does: one request a call, in the session that the caller keeps.
    /// </summary>
    public sealed class ServiceBrokerTests {
        /// <summary>
        /// Answers the response's content type and body, as "type body".
        /// </summary>
        private static string Call( HttpSessionStateContainer session, string query ) {
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext( new HttpRequest( "", "http://127.0.0.1/ServiceBroker.ashx", query ), new HttpResponse( output ) );
            // Without this, ServiceBroker finds no session on the context.
            SessionStateUtility.AddHttpSessionStateToContext( context, session );
            new ServiceBroker().ProcessRequest( context );
            return context.Response.ContentType + " " + output;
        }

        private static HttpSessionStateContainer Session( string id ) {
            // The last argument false leaves the session writable, so Add can store into it; 20 is
            // the timeout in minutes.
            return new HttpSessionStateContainer( id, new SessionStateItemCollection(), null, 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false );
        }

        [Fact]
        public void OneSessionKeepsWhatItAdds() {
            HttpSessionStateContainer first = Session( "first" );
            Assert.Equal( "application/json null", Call( first, "method=Add&arg=color&arg=blue" ) );
            Assert.Equal( "application/json \"blue\"", Call( first, "method=get_Item&arg=color" ) );
        }

        [Fact]
        public void ASecondSessionStartsFresh() {
            Call( Session( "one" ), "method=Add&arg=color&arg=blue" );
            HttpSessionStateContainer two = Session( "two" );
            // A fresh session already holds two entries, one whose value is its own id, so the Add
            // made in session "one" must not show here.
            Assert.Equal( "application/json 2", Call( two, "method=get_Count" ) );
            Assert.Equal( "application/json true", Call( two, "method=ContainsValue&arg=two" ) );
            Assert.Equal( "application/json false", Call( two, "method=ContainsKey&arg=color" ) );
        }

        [Fact]
        public void AnUnknownMethodThrows() {
            // The exception leaves ProcessRequest rather than becoming a response body.
            Assert.Throws<MissingMethodException>( () => Call( Session( "three" ), "method=Remove_All" ) );
        }
    }
}
