/*
 * Offers an eval entry point whose body does nothing.
 */
using System;
using System.Dynamic;
using clojure.lang;
using Array = System.Array;

namespace nornerio
{
    public static class gd_expr_91
    {
        public static void eval()
        {
        }
    }
}
