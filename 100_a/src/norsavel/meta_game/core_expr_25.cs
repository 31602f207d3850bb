/*
 * eval has an empty body, so running it changes nothing.
 */
namespace norsavel.meta_game
{
public static class core_expr_25
{
public static void eval()
{
}
}
}
