using clojure.lang;

public partial class AudioHyperlinkFunction
{
	/// <summary>
	/// A system voice: an audio hyperlink chosen by the tags region and description.
	/// </summary>
	public object invokeTyped(object region, object description)
	{
		return clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, HyperlinkTypeAudioKey, TagsKey, clojure.lang.RT.vector(region, description));
	}
}

public partial class CardComboFunction
{
	static bool Truthy(object x)
	{
		return x is bool ? (bool)x : x != null;
	}

	/// <summary>
	/// The spoken tag of a played combination: a single by its number (jokers red and black), a pair
	/// by "对" and its number, connected pairs by their count, the other named types from
	/// simple-audio-name; nil for the rest.
	/// </summary>
	public override object invoke(object cards, object combi)
	{
		object combiIsSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(combi);
		object combiMap = Truthy(combiIsSeq) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(combi)) : combi;
		object combiType = clojure.lang.RT.get(combiMap, CombiTypeKey);
		object card = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(cards);
		object suit = clojure.lang.RT.get(card, SuitKey);
		object num = clojure.lang.RT.get(card, NumKey);
		clojure.lang.IFn eq = (clojure.lang.IFn)EqualsVar.getRawRoot();
		if (Truthy(eq.invoke(SingleKey, combiType)))
		{
			if (Truthy(eq.invoke(JKey, num)))
			{
				return Truthy(eq.invoke(RKey, suit)) ? "大王" : Truthy(eq.invoke(BKey, suit)) ? "小王" : null;
			}
			return ((clojure.lang.IFn)NumAudioNameVar.getRawRoot()).invoke(num);
		}
		if (Truthy(eq.invoke(PairKey, combiType)))
		{
			return ((clojure.lang.IFn)StrVar.getRawRoot()).invoke("对", ((clojure.lang.IFn)NumAudioNameVar.getRawRoot()).invoke(num));
		}
		if (Truthy(eq.invoke(ConnectedPairsKey, combiType)))
		{
			return "连对";
		}
		if (Truthy(((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(SimpleAudioNameVar.getRawRoot(), combiType)))
		{
			return ((clojure.lang.IFn)SimpleAudioNameVar.getRawRoot()).invoke(combiType);
		}
		return null;
	}
}

public partial class PlayerVoiceFunction
{
	static bool Truthy(object x)
	{
		return x is bool ? (bool)x : x != null;
	}

	/// <summary>
	/// The voice of the player at pos saying description: gender and region of that seat's user, the
	/// region looked up for the sub-game type (gd when the state has none).
	/// </summary>
	public override object invoke(object ctx, object state, object pos, object description)
	{
		object ctxIsSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(ctx);
		object ctxMap = Truthy(ctxIsSeq) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(ctx)) : ctx;
		object fSubGameType = clojure.lang.RT.get(ctxMap, FSubGameTypeKey);
		object fUserGender = clojure.lang.RT.get(ctxMap, FUserGenderKey);
		object fUserRegionId = clojure.lang.RT.get(ctxMap, FUserRegionIdKey);
		object showingGameUserPos = clojure.lang.RT.get(ctxMap, ShowingGameUserPosKey);
		object fGenderAudioTag = clojure.lang.RT.get(ctxMap, FGenderAudioTagKey);
		object user = ((clojure.lang.IFn)showingGameUserPos).invoke(PosKey, pos, UserKey);
		object subGameType = ((clojure.lang.IFn)fSubGameType).invoke(state);
		object region = ((clojure.lang.IFn)fUserRegionId).invoke(user, Truthy(subGameType) ? subGameType : GdKey);
		object gender = ((clojure.lang.IFn)fGenderAudioTag).invoke(((clojure.lang.IFn)fUserGender).invoke(user));
		return ((clojure.lang.IFn)PlayerVoiceVar.getRawRoot()).invoke(description, region, gender);
	}
}

public partial class SingleCardMatchFunction
{
	/// <summary>
	/// eqw trump: the jokers (suits r and b), every 7 and 2, and the cards of the trump suit.
	/// </summary>
	public override object invoke(object card, object trumpSuit)
	{
		object cardIsSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(card);
		object cardMap = (cardIsSeq is bool ? (bool)cardIsSeq : cardIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(card)) : card;
		object suit = clojure.lang.RT.get(cardMap, SuitKey);
		object num = clojure.lang.RT.get(cardMap, NumKey);
		clojure.lang.IFn eq = (clojure.lang.IFn)EqualsVar.getRawRoot();
		foreach (object test in new object[] { eq.invoke(RKey, suit), eq.invoke(BKey, suit), eq.invoke(SevenKey, num), eq.invoke(TwoKey, num), eq.invoke(trumpSuit, suit) })
		{
			if (test is bool ? (bool)test : test != null)
			{
				return true;
			}
		}
		return false;
	}
}

namespace a.integrated_client.design.game
{
	static class GameAudioMeta
	{
		internal static void Bind(string name, object root, string doc, params string[] args)
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", name);
			v.bindRoot(root);
			object[] syms = new object[args.Length];
			for (int i = 0; i < args.Length; i++) syms[i] = clojure.lang.Symbol.intern(null, args[i]);
			v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[] { clojure.lang.RT.vector(syms) }), clojure.lang.Keyword.intern(null, "doc"), doc));
		}
	}

	public static class game_audio_expr_2
	{
		public static void eval()
		{
			GameAudioMeta.Bind("cards-combi->audio-tag", new global::CardComboFunction(), "The spoken tag of a played combination.", "cards", "combi");
		}
	}

	public static class game_audio_expr_5
	{
		public static void eval()
		{
			GameAudioMeta.Bind("system-voice", new global::AudioHyperlinkFunction(), "A system voice chosen by region and description.", "region", "description");
		}
	}

	public static class game_audio_expr_7
	{
		public static void eval()
		{
			GameAudioMeta.Bind("player-voice", new global::VoiceHyperlinkFunction(), "A player's voice saying description; nil without one.", "description", "region", "gender");
		}
	}

	public static class game_audio_expr_9
	{
		public static void eval()
		{
			GameAudioMeta.Bind("player-voice-from-ctx", new global::PlayerVoiceFunction(), "The voice of the player at pos, gender and region from ctx.", "ctx", "state", "pos", "description");
		}
	}

	public static class game_audio_expr_12
	{
		public static void eval()
		{
			GameAudioMeta.Bind("bid-description", new global::BidPointDescriptionFunction(), "A bid's spoken text: the points, or the skip text.", "point");
		}
	}

	public static class game_audio_expr_15
	{
		public static void eval()
		{
			GameAudioMeta.Bind("eqw-trump-card?", new global::SingleCardMatchFunction(), "Whether card is trump in eqw under trump-suit.", "card", "trump-suit");
		}
	}

	public static class game_audio_expr_16
	{
		public static void eval()
		{
			GameAudioMeta.Bind("eqw-cards-combi->audio-tag", new global::CombinationDescriptionFunction(), "The spoken tag of an eqw play, nil when nothing is said.", "cards", "combi", "ctx", "state");
		}
	}
}
