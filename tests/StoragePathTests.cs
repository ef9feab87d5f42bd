using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoragePathTests
{
    [Fact]
    public void StoragePathIsFilledInStart()
    {
        Engine.Load("Splash");
        var storage = new GameObject("StoragePath").AddComponent<PersistanceStoragePath>();
        Engine.Run(0);
        Assert.Equal(Application.persistentDataPath, storage.PPath);
    }
}
