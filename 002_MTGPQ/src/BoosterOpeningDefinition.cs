public class BoosterOpeningDefinition
{
}
