/*
 * The screens that NavigationManager can put up, one prefab each.
 */
public enum GameScene
{
    GDPR,
    MAINMENU,
    SELECTION,
    SPA,
    MAKEUP,
    DRESSUP
}
