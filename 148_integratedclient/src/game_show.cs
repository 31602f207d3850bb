/*
 * Lazily builds one seat record per [pos user] pair and offers lookups over those records.
 * UserSeatSeq holds the settings every step shares: position offset, user count and seat table.
 * Each call wraps a new UserSeatSeqBody in a LazySeq, and reading a step calls back into
 * UserSeatSeq for the remainder. UsersView answers single-key lookups from a fixed map and uses
 * MatchKeyPredicate to search the record sequence by a key and value.
 */
using clojure.lang;

public static class ViewBootstrapper
{
	public static void Initialize()
	{
		// game_show_expr_1 binds view-idx->seat, and mk-user-pos reads that var on every call, so
		// it has to run before anything calls mk-user-pos.
		nornerio.integrated_client.design_expr_7.eval();
		nornerio.integrated_client.design.game.game_show_expr_1.eval();
		nornerio.integrated_client.design.game.game_show_expr_2.eval();
		nornerio.integrated_client.design.game.game_show_expr_3.Define();
		nornerio.integrated_client.design.game.game_show_expr_4.Define();
	}
}

public class UserSeatSeqBody : AFunction
{
	internal static Keyword PosKeyword;
	internal static Keyword ViewIdxKeyword;
	internal static Keyword UserKeyword;
	internal static Keyword SeatKeyword;
	internal static Var NthVar;
	internal static Var ChunkRestVar;
	internal static Var ModVar;
	internal static Var ChunkFirstVar;
	internal static Var FirstVar;
	internal static Var ChunkVar;
	internal static Var RestVar;
	internal static Var ChunkedSeqPredVar;
	internal static Var ChunkAppendVar;
	internal static Var MinusVar;
	internal static Var ChunkConsVar;
	internal static Var SeqVar;
	internal static Var ConsVar;
	internal static Var ChunkBufferVar;

	internal object SeqSource;
	/// <summary>
	/// Position of the first person; subtracting it gives that person view index zero.
	/// </summary>
	internal object PosOffset;
	internal int cnt;
	internal object seats;
	/// <summary>
	/// The UserSeatSeq that made this body; calling it on the remainder returns a new LazySeq, so
	/// the tail is built only when read.
	/// </summary>
	internal object iter;

	static UserSeatSeqBody()
	{
		PosKeyword = Keyword.intern(((string)(null)), "pos");
		ViewIdxKeyword = Keyword.intern(((string)(null)), "view-idx");
		UserKeyword = Keyword.intern(((string)(null)), "user");
		SeatKeyword = Keyword.intern(((string)(null)), "seat");
		NthVar = RT.var("clojure.core", "nth");
		ChunkRestVar = RT.var("clojure.core", "chunk-rest");
		ModVar = RT.var("clojure.core", "mod");
		ChunkFirstVar = RT.var("clojure.core", "chunk-first");
		FirstVar = RT.var("clojure.core", "first");
		ChunkVar = RT.var("clojure.core", "chunk");
		RestVar = RT.var("clojure.core", "rest");
		ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
		ChunkAppendVar = RT.var("clojure.core", "chunk-append");
		MinusVar = RT.var("clojure.core", "-");
		ChunkConsVar = RT.var("clojure.core", "chunk-cons");
		SeqVar = RT.var("clojure.core", "seq");
		ConsVar = RT.var("clojure.core", "cons");
		ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
	}

	public UserSeatSeqBody() { }

	public override object invoke()
	{
		// seq returns null for a null or empty source, which ends the sequence here.
		ISeq items = ((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke(SeqSource)));
		if (items == null)
		{
		return null;
		}
		if (!RT.booleanCast(((IFn)(ChunkedSeqPredVar.getRawRoot())).invoke(items)))
		{
		object entry = ((IFn)(FirstVar.getRawRoot())).invoke(items);
		// nth with a null default means a pair shorter than two yields null for the missing parts
		// instead of throwing.
		object pos = ((IFn)(NthVar.getRawRoot())).invoke(entry, 0L, null);
		object user = ((IFn)(NthVar.getRawRoot())).invoke(entry, 1L, null);
		IFn cons = ((IFn)(ConsVar.getRawRoot()));
		return cons.invoke(MakeSeat(pos, user), ((IFn)(iter)).invoke(((ISeq)(((IFn)(RestVar.getRawRoot())).invoke(items)))));
		}

		// A chunked source, such as a vector's seq, is handled one chunk at a time: each pair
		// becomes a record in a buffer of the chunk's size, and the finished chunk is chunk-consed
		// onto a lazy tail over chunk-rest.
		IChunk chunk = ((IChunk)(((IFn)(ChunkFirstVar.getRawRoot())).invoke(items)));
		int size = RT.count(chunk);
		ChunkBuffer buffer = ((ChunkBuffer)(((IFn)(ChunkBufferVar.getRawRoot())).invoke(size)));
		for (int idx = 0; idx < size; idx++)
		{
		object entry = ((Indexed)(chunk)).nth(idx);
		object pos = ((IFn)(NthVar.getRawRoot())).invoke(entry, 0L, null);
		object user = ((IFn)(NthVar.getRawRoot())).invoke(entry, 1L, null);
		((IFn)(ChunkAppendVar.getRawRoot())).invoke(buffer, MakeSeat(pos, user));
		}
		return ((IFn)(ChunkConsVar.getRawRoot())).invoke(
		((IChunk)(((IFn)(ChunkVar.getRawRoot())).invoke(buffer))), 
		((IFn)(iter)).invoke(((ISeq)(((IFn)(ChunkRestVar.getRawRoot())).invoke(items)))));
	}

	private object MakeSeat(object pos, object user)
	{
		// Worked example: cnt 4, PosOffset 2, pos 1 gives (1 - 2) mod 4 = 3. Clojure mod takes the
		// sign of the divisor, so a positive cnt keeps the index in 0..cnt-1. If seats is null,
		// RT.get returns null and :seat is null.
		object viewIdx = ((IFn)(ModVar.getRawRoot())).invoke(((IFn)(MinusVar.getRawRoot())).invoke(pos, PosOffset), cnt);
		return RT.mapUniqueKeys(new object[]{UserKeyword, user, 
		PosKeyword, pos, 
		ViewIdxKeyword, viewIdx, 
		SeatKeyword, RT.get(seats, viewIdx)});
	}

	public override bool HasArity(int f)
	{
		return f == 0;
	}
}

public class UserSeatSeq : AFunction, Magic.Function<LazySeq, object>
{
	internal object PosOffset;
	internal int cnt;
	internal object seats;

	public UserSeatSeq() { }

	/// <summary>
	/// Copies the shared settings into a fresh body and passes itself as iter, so every step of one
	/// sequence uses the same offset, count and seat table.
	/// </summary>
	public LazySeq invokeTyped(object seqSource)
	{
		UserSeatSeqBody body = new UserSeatSeqBody();
		body.SeqSource = seqSource;
		body.PosOffset = PosOffset;
		body.cnt = cnt;
		body.seats = seats;
		body.iter = this;
		return new LazySeq(body);
	}

	public override object invoke(object seqSource)
	{
		return invokeTyped(seqSource);
	}

	public override bool HasArity(int f)
	{
		return f == 1;
	}
}

public class MatchKeyPredicate : AFunction
{
	internal static Var EqualsVar;

	internal object Key;
	internal object Value;
	internal object Then;

	static MatchKeyPredicate()
	{
		EqualsVar = RT.var("clojure.core", "=");
	}

	public MatchKeyPredicate() { }

	/// <summary>
	/// Returns Then applied to the item only when the item's value at Key equals Value under
	/// Clojure =, and null otherwise.
	/// </summary>
	public override object invoke(object item)
	{
		object matches = ((IFn)(EqualsVar.getRawRoot())).invoke(RT.get(item, Key), Value);
		return RT.booleanCast(matches) ? ((IFn)(Then)).invoke(item) : null;
	}

	public override bool HasArity(int f)
	{
		return f == 1;
	}
}

public class UsersView : AFunction
{
	internal static Var SomeFn;

	/// <summary>
	/// Fixed map built by mk-user-pos, holding :all, :users, :first-person-pos and :first-person.
	/// </summary>
	internal APersistentMap data;
	internal object all;

	static UsersView()
	{
		SomeFn = RT.var("clojure.core", "some");
	}

	public UsersView() { }

	public override object invoke(object k)
	{
		return RT.get(data, k);
	}

	/// <summary>
	/// some returns the first non-null result of f over records whose k equals v. Because a keyword
	/// acts as a lookup function, (view :pos 0 :seat) yields the seat at position 0. A match where
	/// f gives null or false is skipped, and the result is null when nothing matches.
	/// </summary>
	public override object invoke(object k, object v, object f)
	{
		IFn some = ((IFn)(SomeFn.getRawRoot()));
		MatchKeyPredicate predicate = new MatchKeyPredicate();
		predicate.Key = k;
		predicate.Value = v;
		predicate.Then = f;
		return some.invoke(predicate, all);
	}

	public override bool HasArity(int f)
	{
		switch (f)
		{
			case 1:
			case 3:
				return true;
		}
		return false;
	}
}
