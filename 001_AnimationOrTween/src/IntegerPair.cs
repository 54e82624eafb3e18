using System.Collections.Generic;

/// <summary>
/// Pairs of integers, item number to count, as a cup's cost or prize lists them.
/// </summary>
public class IntegerPair : Dictionary<int, int>
{
}
