namespace nornerio.eqw {
    /// <summary>
    /// The no-op forms that follow leader-move, first-in-round?, cards-count-invalid? and
    /// smaller-cards?, as after every other def of the namespace.
    /// </summary>
    public static class playing_expr_12 {
        public static void DefineRoundFinishPlaceholder() {
        }
    }
    public static class playing_expr_15 {
        public static void DefineFirstInRoundPlaceholder() {
        }
    }
    public static class playing_expr_17 {
        public static void DefineCardsCountPlaceholder() {
        }
    }
    public static class playing_expr_19 {
        public static void DefineSmallerCardsPlaceholder() {
        }
    }
}
