/// <summary>
/// Attributes a projectile carries for its attack. Nothing is set on it yet; the projectile only
/// shows it in the inspector.
/// </summary>
[System.Serializable]
public class TG_AttackAttributes
{
}
