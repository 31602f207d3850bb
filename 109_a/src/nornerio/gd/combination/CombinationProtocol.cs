/*
 * Declares the Combination interface: six members returning untyped objects, one of which takes an
 * argument.
 */
using System;
using clojure.lang;

namespace nornerio.gd.combination
{

    public interface Combination
    {
        Object CombiType();

        Object _cards();

        Object _as_cards();

        Object _replace();

        Object _strength();

        Object _higher_QMARK_(Object p0);
    }
}
