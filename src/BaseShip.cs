namespace RedSector
{
    /// <summary>
    /// The base of the hero's and the enemies' ships. They use only what BaseGameObject holds.
    /// </summary>
    public class BaseShip : BaseGameObject
    {
    }
}
