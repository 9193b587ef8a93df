/*
 * Calls each public static method of DataProvider through reflection with no arguments and checks
 * that there are exactly nineteen of them, that each item's in-game image name loads as a sprite
 * named after the item's imageName, and that its grid path is that name prefixed with
 * "GridItems/"; it also checks that one clothes path, SpaView/Clothes/cloth_7, loads nothing.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CatalogueTests
{
    [Fact]
    public void EveryItemOfEveryCatalogueNamesArtThatLoads()
    {
        MethodInfo[] lists = typeof(DataProvider).GetMethods(BindingFlags.Public | BindingFlags.Static);
        Assert.Equal(19, lists.Length);
        foreach (MethodInfo list in lists)
            foreach (BaseItem item in (ArrayList)list.Invoke(null, null))
            {
                Sprite art = Resources.Load<Sprite>(item.getInGameImageName());
                Assert.True(art != null, list.Name + " names missing art " + item.getInGameImageName());
                Assert.Equal(item.imageName, art.name);
                Assert.Equal("GridItems/" + item.getInGameImageName(), item.getGridImagePath());
            }
        Assert.Null(Resources.Load<Sprite>("SpaView/Clothes/cloth_7"));
    }
}
