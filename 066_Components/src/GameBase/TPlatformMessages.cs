namespace GameBase
{
}
