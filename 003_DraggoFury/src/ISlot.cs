/*
 * A slot identified by an index that can be marked as used.
 */
using System;

public interface ISlot
{
    int Index { get; set; }
    bool Used { get; set; }
}
