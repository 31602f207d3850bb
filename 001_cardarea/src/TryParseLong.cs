/*
 * Parses a string into a long. It returns nil when the text is not an integer or does not fit in
 * 64 bits, and throws ArgumentException for any argument that is not a string.
 */
using System;
using clojure.lang;
using Magic;
using CSharp = clojure.lang.CSharp;
using Var = clojure.lang.Var;

public class TryParseLong : AFunction
{
  internal static Var StrVar;
  internal static Var IsStringVar;
  
  static TryParseLong()
  {
    StrVar = RT.var("clojure.core", "str");
    IsStringVar = RT.var("clojure.core", "string?");
  }
  
  public TryParseLong ()
  {
  }
  public override Object invoke (object s)
  {
    Object isString = ((IFn)(IsStringVar.getRawRoot()))
                       .invoke(s);
        // string? is true only for System.String, so nil and numbers take the throwing branch.
        if ((isString is bool) ? (bool) isString : (isString != null))
        {
            try
            {
                // long.Parse allows a leading sign and surrounding whitespace: " -12 " gives -12,
                // "1.5" gives nil through FormatException, and "99999999999999999999" gives nil
                // through OverflowException.
                return long.Parse((string)s);
            }
            catch (System.FormatException)
            {
                return null;
            }
            catch (System.OverflowException)
            {
                return null;
            }
        }
        else
        {
            // The message is built with str, so passing 42 gives "Not a str: 42".
            throw new System.ArgumentException(
              (
                          (string)(((IFn)(StrVar.getRawRoot()))
                                   .invoke("Not a str: ",s))
                          ));
        }
  }
  public override bool HasArity (int a)
    {
        if (a != 1)
            return false;
        return true;
    }
}
