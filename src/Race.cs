public enum Race
{
    None,
    Human,
    Goblin
}
