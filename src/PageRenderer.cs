using System.Reflection;
using System.Web.Script.Serialization;

namespace Clipper.Libraries.ARI {
    /// <summary>
    /// Serves the caller's own remoted object, kept in its session: calls the public method that the
    /// request's value "method" names, with its values "arg" in order, and answers its result as JSON.
    /// </summary>
    internal sealed class PageRenderer {
        public PageRenderer() {
        }

        public string ExecuteOperation( System.Web.HttpContext context ) {
            string key = typeof( SessionHolder ).FullName;
            SessionHolder holder = context.Session[key] as SessionHolder;
            if ( holder == null ) {
                holder = new SessionHolder();
                context.Session[key] = holder;
            }
            if ( !holder.IsInitialized() ) {
                holder.InitializeWith( context.Session.SessionID );
            }
            object store = holder.GetStore();
            object[] args = context.Request.Params.GetValues( "arg" ) ?? new object[0];
            object result = store.GetType().InvokeMember( context.Request["method"], BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, store, args );
            return new JavaScriptSerializer().Serialize( result );
        }
    }
}
