using clojure.lang;

namespace nornerio.eqw_api
{
    /// <summary>
    /// The rest of the EqwGame record: its seq and enumerator over :state, :properties and the
    /// extension map, without, datafy, and the Game methods it answers (winner, summary, the game
    /// with other hands hidden). The Game methods the record does not define answer with
    /// NotSupportedException, as a protocol method a record leaves out does.
    /// </summary>
    public partial class EqwGame
    {
        public ISeq seq()
        {
            return (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)ConcatVar.getRawRoot()).invoke(RT.vector(MapEntry.create(StateKeyword, this.state), MapEntry.create(PropertiesKeyword, this.properties)), this.__extmap));
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new RecordEnumerable(this, RT.vector(StateKeyword, PropertiesKeyword), RT.iter(this.__extmap)).GetEnumerator();
        }

        /// <summary>
        /// Dropping :state or :properties leaves a plain map; any other key leaves the record with
        /// a smaller extension map.
        /// </summary>
        public IPersistentMap without(object key)
        {
            if (key == (object)StateKeyword || key == (object)PropertiesKeyword)
            {
                return (IPersistentMap)((IFn)WithMetaVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), key), this.__meta);
            }
            object extmap = ((IFn)DissocVar.getRawRoot()).invoke(this.__extmap, key);
            return new EqwGame(this.state, this.properties, this.__meta, RT.seq(extmap) == null ? null : extmap);
        }

        /// <summary>
        /// The game as plain data, {:state :properties}, with its constructor named in the
        /// metadata as the meta game names its own.
        /// </summary>
        public object datafy()
        {
            return ((IFn)WithMetaVar.getRawRoot()).invoke(RT.mapUniqueKeys(StateKeyword, this.state, PropertiesKeyword, this.properties), RT.mapUniqueKeys(CtorKeyword, Symbol.intern(null, "eqw-game")));
        }

        /// <summary>The winners' seats under :final, as the meta game reads them.</summary>
        public object _winner()
        {
            object winner = ((IFn)WinnerVar.getRawRoot()).invoke(this.state);
            return winner == null ? null : RT.mapUniqueKeys(FinalKeyword, winner);
        }

        /// <summary>The summary, and the same again under :final for the meta game's round records.</summary>
        public object _summary()
        {
            object summary = ((IFn)SummaryVar.getRawRoot()).invoke(this.state);
            return ((IFn)AssocVar.getRawRoot()).invoke(summary, FinalKeyword, summary);
        }

        public object _hide_others_hand_cards(object pos)
        {
            return new EqwGame(((IFn)HideOthersHandCardsVar.getRawRoot()).invoke(this.state, pos), this.properties);
        }

        static System.Exception NotDefined(string method)
        {
            return new System.NotSupportedException("nornerio.eqw_api.EqwGame does not define " + method);
        }

        public object _combi_type(object cards) { throw NotDefined("-combi-type"); }
        public object _hand_of(object pos) { throw NotDefined("-hand-of"); }
        public object _next_act() { throw NotDefined("-next-act"); }
        public object _next_pos() { throw NotDefined("-next-pos"); }
        public object _on_table() { throw NotDefined("-on-table"); }
        public object _on_turn() { throw NotDefined("-on-turn"); }
        public object _plays_from(object pos) { throw NotDefined("-plays-from"); }
        public object _possible_plays(object pos) { throw NotDefined("-possible-plays"); }
        public object _robot_play(object pos, object opts) { throw NotDefined("-robot-play"); }
    }
}
