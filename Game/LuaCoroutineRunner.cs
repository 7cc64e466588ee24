/*
 * Lets Lua wait on a yield value or a nested IEnumerator using this object's coroutines, then
 * invokes a callback once the wait finishes.
 */
using System;
using System.Collections;
using UnityEngine;
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class LuaCoroutineRunner : MonoBehaviour
{
    public void YieldAndCallback(object to_yield, Action callback)
    {
        StartCoroutine(CoBody(to_yield, callback));
    }

    IEnumerator CoBody(object to_yield, Action callback)
    {
        // An IEnumerator runs as its own coroutine and is awaited to the end; any other value is
        // yielded once.
        if (to_yield is IEnumerator)
        {
            yield return StartCoroutine((IEnumerator)to_yield);
        }
        else yield return to_yield;
        callback();
    }
}
