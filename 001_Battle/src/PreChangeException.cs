using System;

/// <summary>
/// Thrown by WorldContext.ApplyChanges when a client-side pre-change check disagrees with the
/// server's change record; the caller catches it and stops checking.
/// </summary>
public class PreChangeException : Exception
{
    public PreChangeException(string message) : base(message) { }
}
