namespace Nornerio.ResourceManager
{
}
