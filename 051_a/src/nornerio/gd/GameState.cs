/*
 * Declares the operations a game state offers, covering turns and acts, cards, players, moves, end
 * check and result, scoring and summaries. Every argument and result is typed as object, so any
 * Clojure or CLR value can pass through.
 */
using System;
using System.Dynamic;
using clojure.lang;
using Array = System.Array;

namespace nornerio.gd
{
    public interface GameState
    {
        object _on_turn();
        object _next_acts();
        object _advance(object p0);
        object _cards(object p0);
        object _order_by_strength(object p0);
        object _players();
        object _moves_from(object p0);
        object _end_QMARK_();
        object _game_result();
        object _combi_types(object p0);
        /// <summary>
        /// Overload taking a second argument; an implementation must provide both forms.
        /// </summary>
        object _combi_types(object p0, object p1);
        object _player_count();
        object _summary();
        object _score();
        object _robot_move(object p0);
        object _instantiate_moves(object p0, object p1);
        object _hide_move_should_not_know(object p0, object p1);
        object _finish_orders();
        object _hide_others_hand_cards(object p0);
        object _possible_moves(object p0);
        object _on_turn_moves();
    }
}
