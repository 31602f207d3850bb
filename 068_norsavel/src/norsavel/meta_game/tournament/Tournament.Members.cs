/*
 * Gives the Tournament record its map behaviour and its move handling. without, seq and
 * enumeration treat the stage and properties fields as the first two entries, ahead of whatever
 * sits in the extension map. _advance plays a move through the current stage and builds a new
 * Tournament from the resulting stage. No method here assigns to a field: each returns a new map
 * or record. The remaining Game methods throw when called.
 */
namespace norsavel.meta_game.tournament {
    public partial class Tournament {
        public clojure.lang.IPersistentMap without(object key) {
            // Removing a field cannot keep the record shape, so it becomes a plain map that keeps
            // the metadata; any other key is dropped from the extension map.
            object isField = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(clojure.lang.RT.set(StageKeyword, PropertiesKeyword), key);
            // In the field branch, the record is first poured into an empty array map and the
            // metadata is reattached, and only then is key dissociated, so the result is a plain
            // map with the other field and any extension keys. In the other branch, stage,
            // properties and __meta pass unchanged into the new record.
            return (clojure.lang.IPersistentMap)(clojure.lang.RT.booleanCast(isField) ? ((clojure.lang.IFn)DissocVar.getRawRoot()).invoke(((clojure.lang.IFn)WithMetaVar.getRawRoot()).invoke(((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY, this), __meta), key) : new Tournament(stage, properties, __meta, ((clojure.lang.IFn)NotEmptyVar.getRawRoot()).invoke(((clojure.lang.IFn)DissocVar.getRawRoot()).invoke(__extmap, key))));
        }
        /// <summary>
        /// The entries come out as :stage, then :properties, as map entries, followed by the
        /// extension entries in the extension map's own order.
        /// </summary>
        public clojure.lang.ISeq seq() {
            return (clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.MapEntry.create(StageKeyword, stage), clojure.lang.MapEntry.create(PropertiesKeyword, properties)), __extmap));
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            // The record, its two field keywords and an iterator over __extmap go to
            // RecordEnumerable, so enumeration keeps the same order as seq: fields first, then
            // extension entries.
            return new clojure.lang.RecordEnumerable(this, clojure.lang.RT.vector(StageKeyword, PropertiesKeyword), clojure.lang.RT.iter(__extmap)).GetEnumerator();
        }
        public object _advance(object move) {
            // The move goes to the current stage; a stage that ends by it, when it is not the last,
            // gives way to the next stage, played by its winners.
            object ended = ((clojure.lang.IFn)EndPredicateVar.getRawRoot()).invoke(this);
            if (clojure.lang.RT.booleanCast(ended)) {
                // The thrown exception's data holds ReasonKeyword mapped to
                // TournamentEndedKeyword, which a caller can match on to tell this failure apart.
                throw (System.Exception)((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke("The tournament has ended.", clojure.lang.RT.mapUniqueKeys(ReasonKeyword, TournamentEndedKeyword));
            }
            // The stage list is read from properties under StagesKeyword, and properties itself
            // passes unchanged into the new tournament.
            object stages = ((clojure.lang.IFn)StagesKeyword).invoke(properties);
            object newStage = ((clojure.lang.IFn)AdvanceVar.getRawRoot()).invoke(stage, move);
            object stageEnded = ((clojure.lang.IFn)EndPredicateVar.getRawRoot()).invoke(newStage);
            // A stage counts as last when its IdKeyword value equals that of the final entry in
            // the stage list. For example, with stage ids 1, 2 and 3, an ended stage 2 is replaced
            // by what NextStageVar returns, while an ended stage 3 stays the current stage.
            object lastStage = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(((clojure.lang.IFn)IdKeyword).invoke(((clojure.lang.IFn)LastVar.getRawRoot()).invoke(stages)), ((clojure.lang.IFn)IdKeyword).invoke(newStage));
            // Both tests must hold: a stage that has not ended stays current, and an ended last
            // stage is kept as it is.
            if (clojure.lang.RT.booleanCast(stageEnded) && !clojure.lang.RT.booleanCast(lastStage)) {
                // NextStageVar receives the finished stage and the full stage list, and its result
                // becomes the current stage.
                newStage = ((clojure.lang.IFn)NextStageVar.getRawRoot()).invoke(newStage, stages);
            }
            // Only the new stage and the old properties go to TournamentCtorVar; this record's
            // __meta and extension keys are not passed to the result.
            return ((clojure.lang.IFn)TournamentCtorVar.getRawRoot()).invoke(newStage, properties);
        }
        // The Game methods the record does not implement: as with a record that leaves a protocol
        // method out, calling one fails.
        public object _on_turn() { throw new System.NotImplementedException("-on-turn of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _plays_from(object p0) { throw new System.NotImplementedException("-plays-from of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _next_acts() { throw new System.NotImplementedException("-next-acts of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _cards(object p0) { throw new System.NotImplementedException("-cards of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _properties() { throw new System.NotImplementedException("-properties of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _order_by_strength(object p0) { throw new System.NotImplementedException("-order-by-strength of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _moves_from(object p0) { throw new System.NotImplementedException("-moves-from of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _hide_should_not_know(object p0, object p1, object p2) { throw new System.NotImplementedException("-hide-should-not-know of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _sub_game_end_QMARK_() { throw new System.NotImplementedException("-sub-game-end? of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _combi_types(object p0) { throw new System.NotImplementedException("-combi-types of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        /// <summary>
        /// _combi_types has one overload per arity, and both throw the same message.
        /// </summary>
        public object _combi_types(object p0, object p1) { throw new System.NotImplementedException("-combi-types of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _player_count() { throw new System.NotImplementedException("-player-count of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _robot_play(object p0, object p1) { throw new System.NotImplementedException("-robot-play of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _combi_type(object p0) { throw new System.NotImplementedException("-combi-type of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _next_act() { throw new System.NotImplementedException("-next-act of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _summary() { throw new System.NotImplementedException("-summary of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _on_table() { throw new System.NotImplementedException("-on-table of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _robot_move(object p0, object p1) { throw new System.NotImplementedException("-robot-move of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _next_pos() { throw new System.NotImplementedException("-next-pos of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _possible_plays(object p0) { throw new System.NotImplementedException("-possible-plays of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _instantiate_moves(object p0, object p1) { throw new System.NotImplementedException("-instantiate-moves of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _hide_others_hand_cards(object p0) { throw new System.NotImplementedException("-hide-others-hand-cards of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _hand_of(object p0) { throw new System.NotImplementedException("-hand-of of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _possible_moves(object p0) { throw new System.NotImplementedException("-possible-moves of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
        public object _on_turn_moves() { throw new System.NotImplementedException("-on-turn-moves of norsavel.game-protocols.game/Game in norsavel.meta_game.tournament.Tournament"); }
    }
}
