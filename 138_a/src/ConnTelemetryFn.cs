/*
 * Forwards a telemetry value to a callback kept under :f-conn-telemetry in the map that the system
 * reference holds. The system is dereferenced on every call, so whichever callback is stored at
 * that moment is used.
 */
using System;
using clojure.lang;

public class ConnTelemetryFn : AFunction
{
    #region Metadata
    
    internal static readonly Keyword ConnTelemetryKey = ((Keyword)(Keyword.intern((string)null, (string)"f-conn-telemetry")));
    
    internal static readonly Var DerefVar = ((Var)(RT.var("clojure.core", "deref")));

    #endregion

    public ConnTelemetryFn() { }

    public override Object invoke(Object system, Object telemetry)
    {
        Object temp = ((IFn)ConnTelemetryKey).invoke(((IFn)DerefVar.getRawRoot()).invoke(system));
        Object found = temp;
        // Clojure truthiness applies here: a missing key (null) or false means no callback, and
        // the call returns null.
        if (!(((found is bool) ? (bool)found : found != null)))
        {
            return null;
        }
        else
        {
            Object f_conn_telemetry = found;
            return ((IFn)f_conn_telemetry).invoke(telemetry);
        }
    }

    public override bool HasArity(int arg) {
        if ((((arg == 2)))) {
            return true;
        }
        return false;
    }
}
