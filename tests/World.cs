using UnityEngine;
using Xunit;

// The engine's world is static: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
    protected World() => Host.Reset();

    protected static void Frames(int count, float deltaTime = 0.02f)
    {
        for (int i = 0; i < count; i++) Host.Frame(deltaTime);
    }
}
