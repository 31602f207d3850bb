/*
 * Loads nornerio.sync-game, which turns game objects into text and back and reads game histories.
 * Records become EDN maps that keep their record class in metadata, and that EDN becomes text that
 * may be compressed. object->str and str->object chain those two steps. The two form walkers apply
 * them to records or compressed strings nested anywhere in a form. The ns and declare evals only
 * set up the namespace and metadata; each remaining eval binds one var with arglists and a doc
 * string.
 */
using clojure.lang;

namespace nornerio.data_sync {
    /// <summary>
    /// The ns form of nornerio.sync-game: in-ns, the requires, and the entry in *loaded-libs*.
    /// </summary>
    public static class effect_expr_2 {
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.sync-game"));
            ((IFn)new RequireLoader()).invoke();
            // Runs only after RequireLoader returns. If a required namespace fails to load, the
            // exception stops the eval here and the transaction never runs.
            LockingTransaction.runInTransaction(new RefOperations());
        }
    }
}

namespace nornerio {
    /// <summary>
    /// (declare object->str str->object): the walkers before their definitions call them.
    /// </summary>
    public static class sync_game_expr_2 {
        public static void eval() {
            // Sets :declared with no root, so calling either var before its defining eval fails
            // because it is unbound. Those later evals replace this metadata, which drops
            // :declared.
            RT.var("nornerio.sync-game", "object->str").setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "declared"), Magic.Constants.True}));
            RT.var("nornerio.sync-game", "str->object").setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "declared"), Magic.Constants.True}));
        }
    }
    public static class sync_game_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "edn->str");
            v.bindRoot(new RecordCompressor());
            // Calling with [edn] alone gives compressed text. Because str->edn reads both forms,
            // the output of either arity can be read back.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "edn")}), (APersistentVector)RT.vector(new object[]{Symbol.intern(null, "edn"), Symbol.intern(null, "compress?")})}), Keyword.intern(null, "doc"), "EDN to text: each record's data and meta maps go out under :data and :meta, and the text is compressed unless compress? is false"}));
        }
    }
    public static class sync_game_expr_4 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "str->edn");
            v.bindRoot(new CompressedRecordReader());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "s")})}), Keyword.intern(null, "doc"), "The reverse of edn->str: text (compressed or not) read as EDN, each :data/:meta pair back to data carrying its metadata"}));
        }
    }
    public static class sync_game_expr_5 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "object->edn");
            v.bindRoot(new RecordDatafyWalker());
            // object->edn and edn->object are joined by metadata: the first stores each record's
            // class there, and the second rebuilds records from it.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "obj")})}), Keyword.intern(null, "doc"), "Every record in obj turned into its data, the record class kept in the metadata"}));
        }
    }
    public static class sync_game_expr_6 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "edn->object");
            v.bindRoot(new RecordMetaWalker());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "edn")})}), Keyword.intern(null, "doc"), "The reverse of object->edn: every value whose metadata names a record class built back into the record"}));
        }
    }
    public static class sync_game_expr_7 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "object->str");
            v.bindRoot(new EdnStringifier());
            // Takes the same optional compress? flag as edn->str, so its output, compressed or
            // not, is what str->object reads.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "obj")}), (APersistentVector)RT.vector(new object[]{Symbol.intern(null, "obj"), Symbol.intern(null, "compress?")})}), Keyword.intern(null, "doc"), "object->edn, then edn->str"}));
        }
    }
    public static class sync_game_expr_8 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "str->object");
            v.bindRoot(new EdnStringReader());
            // There is only one arity, and whether the text is compressed is not passed in, so
            // str->edn has to tell the two forms apart.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "obj-str")})}), Keyword.intern(null, "doc"), "str->edn, then edn->object"}));
        }
    }
    public static class sync_game_expr_9 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "record-in-form->string");
            v.bindRoot(new RecordStringWalker());
            // The walker goes through object->str, one of the two declared vars. That var
            // therefore has to be bound by the time the walker runs, not when this eval binds the
            // walker.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "form")})}), Keyword.intern(null, "doc"), "Every record in form turned into its object->str text"}));
        }
    }
    public static class sync_game_expr_10 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "string-in-form->record");
            v.bindRoot(new CompressedStringWalker());
            // Pairs with record-in-form->string and goes through str->object, the other declared
            // var.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "form")})}), Keyword.intern(null, "doc"), "Every compressed string in form turned back into its object"}));
        }
    }
    public static class sync_game_expr_11 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "latest-state");
            v.bindRoot(new LatestStateGetter());
            // latest-state and last-operation each take only the history and give back a single
            // item from it.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "history")})}), Keyword.intern(null, "doc"), "The latest state of a game history"}));
        }
    }
    public static class sync_game_expr_12 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "last-operation");
            v.bindRoot(new LastOperationGetter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "history")})}), Keyword.intern(null, "doc"), "The last operation of a game history"}));
        }
    }
    public static class sync_game_expr_13 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "operations-since");
            v.bindRoot(new OperationSorter());
            // sn is a lower bound, and the result is ordered by sn. For example, with operations
            // numbered 1 to 5 and sn 3, the result holds 3, 4 and 5 in that order.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "history"), Symbol.intern(null, "sn")})}), Keyword.intern(null, "doc"), "The operations of a game history from sn on, by sn"}));
        }
    }
    public static class sync_game_expr_14 {
        public static void eval() {
            Var v = RT.var("nornerio.sync-game", "operations-of-sns");
            v.bindRoot(new OperationSetSorter());
            // The picked operations are sorted by sn, whatever order sns lists them in. For
            // example, sns #{5 2} gives operation 2 and then operation 5.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "history"), Symbol.intern(null, "sns")})}), Keyword.intern(null, "doc"), "The operations of a game history whose sn is one of sns, by sn"}));
        }
    }
}
