/*
 * Delegates that convert an input into another value, in an untyped internal form and a generic
 * public form mapping TJson to TValue.
 */
using System;


namespace LitJson
{
    internal delegate Object ImporterFunc (Object input);
    public delegate TValue ImporterFunc<TJson,TValue> (TJson input);

}
