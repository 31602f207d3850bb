/// <summary>
/// Loads the game-audio definitions by calling each expression class once, in a fixed order.
/// design_expr_3 runs first: it switches the current namespace to game-audio, refers clojure.core
/// and records the library as loaded. The numbered game_audio_expr classes then bind their vars.
/// Each class is called through whichever of Define or eval it exposes. Several Define bodies, such
/// as those of 6, 8 and 17, are empty.
/// </summary>
public static class AudioBootstrap
{
		
	/// <summary>
	/// There is no guard, so a second call repeats every step and rebinds the same vars.
	/// </summary>
	public static void Initialize()
	{
		nornerio.integrated_client.design_expr_3.Define();
		nornerio.integrated_client.design.game.game_audio_expr_0.Define();
		nornerio.integrated_client.design.game.game_audio_expr_1.Define();
		nornerio.integrated_client.design.game.game_audio_expr_2.eval();
		nornerio.integrated_client.design.game.game_audio_expr_3.Define();
		nornerio.integrated_client.design.game.game_audio_expr_4.Define();
		nornerio.integrated_client.design.game.game_audio_expr_5.eval();
		nornerio.integrated_client.design.game.game_audio_expr_6.Define();
		nornerio.integrated_client.design.game.game_audio_expr_7.eval();
		nornerio.integrated_client.design.game.game_audio_expr_8.Define();
		nornerio.integrated_client.design.game.game_audio_expr_9.eval();
		nornerio.integrated_client.design.game.game_audio_expr_10.Define();
		nornerio.integrated_client.design.game.game_audio_expr_11.Define();
		nornerio.integrated_client.design.game.game_audio_expr_12.eval();
		nornerio.integrated_client.design.game.game_audio_expr_13.Define();
		nornerio.integrated_client.design.game.game_audio_expr_14.Define();
		nornerio.integrated_client.design.game.game_audio_expr_15.eval();
		nornerio.integrated_client.design.game.game_audio_expr_16.eval();
		nornerio.integrated_client.design.game.game_audio_expr_17.Define();
		nornerio.integrated_client.design.game.game_audio_expr_18.Define();
		nornerio.integrated_client.design.game.game_audio_expr_19.Define();
		nornerio.integrated_client.design.game.game_audio_expr_20.Define();
		nornerio.integrated_client.design.game.game_audio_expr_21.Define();
		nornerio.integrated_client.design.game.game_audio_expr_22.Define();
		nornerio.integrated_client.design.game.game_audio_expr_23.Define();
		nornerio.integrated_client.design.game.game_audio_expr_24.Define();
		nornerio.integrated_client.design.game.game_audio_expr_25.Define();
		nornerio.integrated_client.design.game.game_audio_expr_26.Define();
	}

}
