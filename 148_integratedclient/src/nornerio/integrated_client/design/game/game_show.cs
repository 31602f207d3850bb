/*
 * Defines the seat table and mk-user-pos, and supplies one step of a fold over game event logs.
 * game_show_expr_1 binds view-idx->seat, which maps a user count to a table from view index to
 * seat. game_show_expr_2 binds mk-user-pos to UserPosFunction, which pairs each user with its
 * position, runs the pairs through UserSeatSeq to get seat records, and wraps them in a UsersView
 * with summary keys. GameEventNormalizer stands apart: given a state holding a sequence number and
 * a change collection, plus one log entry, it returns the next such state.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_show_expr_1
    {
        /// <summary>
        /// Only user counts 3 and 4 have a table, and any other count gives null seats. In both
        /// tables view index 0, where the first person lands, is :bottom.
        /// </summary>
        public static void eval()
        {
            // (def view-idx->seat {3 {0 :bottom, 1 :right, 2 :left}, 4 {0 :bottom, 1 :right, 2 :top, 3 :left}})
            
            Var f = ((Var)(RT.var("nornerio.integrated-client.design.game.game-show", "view-idx->seat")));
            
            
            // Source: (def view-idx->seat {3 {0 :bottom, 1 :right, 2 :left}, 4 {0 :bottom, 1 :right, 2 :top, 3 :left}})
            
             
            (f).bindRoot(((IPersistentMap)(RT.mapUniqueKeys(new Object[]{(Object)3L, 
            ((IPersistentMap)(RT.mapUniqueKeys(new Object[]{(Object)0L, 
            Keyword.intern(((string)(null)), "bottom"), (Object)1L, 
            Keyword.intern(((string)(null)), "right"), (Object)2L, 
            Keyword.intern(((string)(null)), "left")}))), (Object)4L, ((IPersistentMap)(RT.mapUniqueKeys(new Object[]{(Object)0L, 
            Keyword.intern(((string)(null)), "bottom"), (Object)1L, 
            Keyword.intern(((string)(null)), "right"), (Object)2L, 
            Keyword.intern(((string)(null)), "top"), (Object)3L, 
            Keyword.intern(((string)(null)), "left")})))}))));
            
            // Source: (def view-idx->seat {3 {0 :bottom, 1 :right, 2 :left}, 4 {0 :bottom, 1 :right, 2 :top, 3 :left}})
            
             
            (f).setMeta(((IPersistentMap)(RT.mapUniqueKeys(new Object[]{Keyword.intern(((string)(null)), "source-span"), ((IPersistentMap)(RT.mapUniqueKeys(new Object[]{Keyword.intern(((string)(null)), "start-line"), (Object)7, Keyword.intern(((string)(null)), "start-column"), (Object)2, Keyword.intern(((string)(null)), "end-line"), (Object)9, Keyword.intern(((string)(null)), "end-column"), (Object)46}))), Keyword.intern(((string)(null)), "column"), (Object)2, Keyword.intern(((string)(null)), "line"), (Object)7, Keyword.intern(((string)(null)), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-c" +
            "lient-master/src/nornerio/integrated_client/design/game/game_show.clj"})))); 
        }
    }

    public static class game_show_expr_2
    {
        /// <summary>
        /// Binds a fresh UserPosFunction and attaches its arglists and doc string. UsersView serves
        /// the doc's examples: single-key forms come from its fixed map, and three-argument forms
        /// come from its search over :all.
        /// </summary>
        public static void eval()
        {
            // (defn mk-user-pos [users first-person-pos] ...)

            Var f = ((Var)(RT.var("nornerio.integrated-client.design.game.game-show", "mk-user-pos")));

            (f).bindRoot(new UserPosFunction());

            (f).setMeta(((IPersistentMap)(RT.mapUniqueKeys(new Object[]{Keyword.intern(((string)(null)), "arglists"), 
            PersistentList.create(((System.Collections.IList)(new Object[]{RT.vector(new Object[]{Symbol.intern(((string)(null)), "users"), Symbol.intern(((string)(null)), "first-person-pos")})}))), 
            Keyword.intern(((string)(null)), "doc"), 
            "(f :all) => [{:user \"xx\" :pos 0 :view-idx 0 :seat :bottom} ...]\n   (f :users) => [\"xx\" ...]\n   (f :first-person) => \"xx\"\n   (f :pos 0 :view-idx) => 0\n   (f :pos 0 :seat) => :bottom\n   (f :view-idx 0 :user) => \"xx\"\n   (f :user \"xx\" :view-idx) => 0", 
            Keyword.intern(((string)(null)), "source-span"), ((IPersistentMap)(RT.mapUniqueKeys(new Object[]{Keyword.intern(((string)(null)), "start-line"), (Object)11, Keyword.intern(((string)(null)), "start-column"), (Object)2, Keyword.intern(((string)(null)), "end-line"), (Object)37, Keyword.intern(((string)(null)), "end-column"), (Object)30}))), 
            Keyword.intern(((string)(null)), "column"), (Object)2, Keyword.intern(((string)(null)), "line"), (Object)11, Keyword.intern(((string)(null)), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-c" +
            "lient-master/src/nornerio/integrated_client/design/game/game_show.clj"}))));
        }
    }
}

public class UserPosFunction : AFunction, Magic.Function<IObj, object, object>
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword AllKeyword;
    internal static Keyword FirstPersonKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword FirstPersonPosKeyword;
    internal static Keyword UsersKeyword;
    internal static Var NthVar;
    internal static Var VectorVar;
    internal static Var MapIndexedVar;
    internal static Var ViewIdxToSeatVar;

    static UserPosFunction()
    {
        StartLineKeyword = Keyword.intern(((string)(null)), "start-line");
        SourceSpanKeyword = Keyword.intern(((string)(null)), "source-span");
        EndColumnKeyword = Keyword.intern(((string)(null)), "end-column");
        AllKeyword = Keyword.intern(((string)(null)), "all");
        FirstPersonKeyword = Keyword.intern(((string)(null)), "first-person");
        ColumnKeyword = Keyword.intern(((string)(null)), "column");
        LineKeyword = Keyword.intern(((string)(null)), "line");
        EndLineKeyword = Keyword.intern(((string)(null)), "end-line");
        StartColumnKeyword = Keyword.intern(((string)(null)), "start-column");
        FirstPersonPosKeyword = Keyword.intern(((string)(null)), "first-person-pos");
        UsersKeyword = Keyword.intern(((string)(null)), "users");
        NthVar = RT.var("clojure.core", "nth");
        VectorVar = RT.var("clojure.core", "vector");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
        // Resolved by name, and its root is read on each call, so whatever table is bound at call
        // time is the one used.
        ViewIdxToSeatVar = RT.var("nornerio.integrated-client.design.game.game-show", "view-idx->seat");
    }

    public UserPosFunction() { }

    public IObj invokeTyped(object users, object first_person_pos)
    {
        int cnt = RT.count(users);
        // Calling the table map as a function looks up the count. For example, 3 users gives {0
        // :bottom, 1 :right, 2 :left}.
        object seats = ((IFn)(ViewIdxToSeatVar.getRawRoot())).invoke(cnt);
        // nth with a null default gives a null first person when first_person_pos is outside the
        // users, instead of throwing.
        object first_person = ((IFn)(NthVar.getRawRoot())).invoke(users, first_person_pos, null);

        UserSeatSeq seatSeq = new UserSeatSeq();
        seatSeq.PosOffset = first_person_pos;
        seatSeq.cnt = cnt;
        seatSeq.seats = seats;

        // Worked example: users ["a" "b" "c"] with first_person_pos 1 become pairs [0 "a"] [1 "b"]
        // [2 "c"]. These get view indices 2, 0 and 1 and seats :left, :bottom and :right, so the
        // first person always lands on view index 0. Nothing is computed until the sequence is
        // read.
        object all = ((IFn)(seatSeq)).invoke(((IFn)(MapIndexedVar.getRawRoot())).invoke(VectorVar.getRawRoot(), users));
        APersistentMap data = ((APersistentMap)(RT.mapUniqueKeys(new Object[]{AllKeyword, all, 
        UsersKeyword, users, 
        FirstPersonPosKeyword, first_person_pos, 
        FirstPersonKeyword, first_person})));

        // The view holds the same lazy sequence stored under :all, so its records are realized
        // once and shared by lookups and searches.
        UsersView view = new UsersView();
        view.data = data;
        view.all = all;

        // Attaches source-location metadata; callers receive the view through this returned
        // object.
        return ((IObj)(view)).withMeta(((IPersistentMap)(RT.mapUniqueKeys(new Object[]{LineKeyword, 
        (Object)33, ColumnKeyword, 
        (Object)6, SourceSpanKeyword, 
        ((IPersistentMap)(RT.mapUniqueKeys(new Object[]{StartLineKeyword, (Object)33, StartColumnKeyword, (Object)6, EndLineKeyword, (Object)37, EndColumnKeyword, (Object)28})))}))));
    }

    public override object invoke(object users, object first_person_pos)
    {
        return ((object)(this.invokeTyped(users, first_person_pos)));
    }

    public override bool HasArity(int f)
    {
        
        switch (f) 
        {
            case 2:
            {
                return true;
            }
        }
            return false;
    }
}

public class GameEventNormalizer : AFunction, Magic.Function<APersistentMap, object, object>
{
    internal static Keyword EventTypeKeyword;
    internal static Keyword GameMoneyChangeKeyword;
    internal static Keyword OperationKeyword;
    internal static Keyword GameOperationKeyword;
    internal static Keyword ChangesKeyword;
    internal static Keyword SequenceNumberKeyword;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var ConjVar;

    static GameEventNormalizer()
    {
        // :event/type is namespace-qualified, unlike the other keywords, so a log must carry its
        // type under that qualified key.
        EventTypeKeyword = Keyword.intern("event", "type");
        GameMoneyChangeKeyword = Keyword.intern(((string)(null)), "game-money-change");
        OperationKeyword = Keyword.intern(((string)(null)), "operation");
        GameOperationKeyword = Keyword.intern(((string)(null)), "game-operation");
        ChangesKeyword = Keyword.intern(((string)(null)), "changes");
        SequenceNumberKeyword = Keyword.intern(((string)(null)), "sn");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public GameEventNormalizer() { }

    public APersistentMap invokeTyped(object p, object log)
    {
        object state;
        // A seq p is read as alternating keys and values and turned into a hash map. Anything
        // else, including null, is used directly as the state map.
        if (RT.booleanCast(((IFn)(SeqPredVar.getRawRoot())).invoke(p)))
            {
            state = ((object)(PersistentHashMap.create(((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(p))))))));
            }
        else
            {
            state = p;
            }
        object sn = RT.get(state, SequenceNumberKeyword);
        object changes = RT.get(state, ChangesKeyword);
        object eventType = EventTypeKeyword.invoke(log);

        // Interned keywords are unique instances, so a reference comparison is enough to match the
        // event type.
        if (eventType == (object)GameMoneyChangeKeyword)
            {
            object change = log;
            // Stamps the state's sequence number onto a money-change log only when that number is
            // truthy and the log has no :sn of its own. For example, state {:sn 5 :changes []}
            // with a log lacking :sn gives {:sn 5 :changes [log with :sn 5]}.
            if (RT.booleanCast(sn) && !RT.booleanCast(SequenceNumberKeyword.invoke(log)))
                {
                change = ((IFn)(AssocVar.getRawRoot())).invoke(log, SequenceNumberKeyword, sn);
                }
            // If changes is null, conj starts a list and adds at the front, so later changes come
            // first; a vector keeps arrival order.
            return ((APersistentMap)(RT.mapUniqueKeys(new Object[]{SequenceNumberKeyword, 
            sn, ChangesKeyword, 
            ((IFn)(ConjVar.getRawRoot())).invoke(changes, change)})));
            }
        if (eventType == (object)GameOperationKeyword)
            {
            // An operation log replaces :sn with the :sn nested under its :operation, which is
            // null if absent, and leaves changes as they were.
            return ((APersistentMap)(RT.mapUniqueKeys(new Object[]{SequenceNumberKeyword, 
            SequenceNumberKeyword.invoke(OperationKeyword.invoke(log)), ChangesKeyword, 
            changes})));
            }
        // Any other event keeps both values. In every branch the result holds only :sn and
        // :changes, so other keys in the incoming state are dropped.
        return ((APersistentMap)(RT.mapUniqueKeys(new Object[]{SequenceNumberKeyword, 
        sn, ChangesKeyword, 
        changes})));
    }

    /// <summary>
    /// Takes the state first and the log second, the argument order of a reduce step.
    /// </summary>
    public override object invoke(object p, object log)
    {
        return ((object)(this.invokeTyped(p, log)));
    }

    public override bool HasArity(int f)
    {
        
        switch (f) 
        {
            case 2:
            {
                return true;
            }
        }
            return false;
    }
}
