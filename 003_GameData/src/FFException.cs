/*
 * An exception type that only passes its message to the base Exception.
 */
using System;
using UnityEngine;

public class FFException : Exception {
	public FFException(string message) : base(message) {
	}
}
