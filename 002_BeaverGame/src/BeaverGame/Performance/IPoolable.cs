/*
 * Requires implementers to expose a settable index and a used flag.
 */
using System;

namespace BeaverGame.Performance
{
    public interface IPoolable
    {
        int Index {get;set;}
        bool Used {get;set;}
    }
}
