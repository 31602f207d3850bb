using clojure.lang;
using Magic;

public partial class PropInfoFn {
	/// <summary>
	/// The body of :f-prop-info, (fnk [prop-map] ..): a prop's kept info by :prop/id.
	/// </summary>
	public override IObj invokeTyped(object m, object k) {
		return new MapLookup { lookupMap = RT.get(m, PropMap) };
	}
}

public partial class UserInfoFn {
	/// <summary>
	/// The body of :f-user-info, (fnk [user-map] ..): a user's kept info by :user/name.
	/// </summary>
	public override IObj invokeTyped(object m, object k) {
		return new UserLookup { userMap = RT.get(m, UserMap) };
	}
}

public partial class SeedInfoFn {
	/// <summary>
	/// The body of :f-seed-info, (fnk [seed-map] ..): a seed's kept info by :seed/id.
	/// </summary>
	public override IObj invokeTyped(object m, object k) {
		return new SourceLookup { source = RT.get(m, SeedMap) };
	}
}

public partial class PropsOfOwnerFn {
	/// <summary>
	/// The body of :f-props-of-owner, (fnk [prop-map] ..): the kept props a user owns, by name.
	/// </summary>
	public override IObj invokeTyped(object m, object k) {
		return new OwnerMatchFilter { entries = RT.get(m, PropMap) };
	}
}
