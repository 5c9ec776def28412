/*
 * Attribute taking a Type; its constructor ignores the argument and stores nothing.
 */
using System;
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
