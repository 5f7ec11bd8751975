using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ObstacleTests
{
	[Fact]
	public void Placeholder() { Host.Reset(); }
}
