/*
 * Computes a per-layer offset vector and passes it, with a fixed scale vector and the v111 value,
 * to the centered horizontal card layout. It takes a layer value and a card collection.
 */
using System.Dynamic;
using clojure.lang;
using Magic;

public class HorizonOffsetLayoutFunction : AFunction
{
	internal static Var CenterHorizonLayoutVar;
	
	internal static Var OneVectorVar;
	
	internal static Var Vec3Var;
	
	internal static Var CardSizeVar;
	
	internal static Var Vec3MulVar;
	
	internal static Var AddVar;
	
	/// <summary>
	/// Added to the layer value to form the third component of the starting vector. It is read on
	/// every call, so it must hold a value that clojure.core + accepts before invoke runs.
	/// </summary>
	internal object BaseOffset;
	
	static HorizonOffsetLayoutFunction()
	{
		CenterHorizonLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-center-horizon-layout");
		OneVectorVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111");
		Vec3Var = RT.var("nornerio.integrated-client.vec-utils", "vec3");
		CardSizeVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
		Vec3MulVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!");
		AddVar = RT.var("clojure.core", "+");
	}
	
	public HorizonOffsetLayoutFunction()
	{
	}

	public override object invoke(object layer, object cards)
	{
		// Builds vec3(layer, layer, layer + BaseOffset); for example, layer 2 and BaseOffset 1
		// give [2 2 3]. That vector goes to vec3-mul! with [0 -1 0.4], and the result goes to
		// vec3-mul! again with the card-size root value.
		object offset = ((IFn)Vec3MulVar.getRawRoot()).invoke(((IFn)Vec3MulVar.getRawRoot()).invoke(((IFn)Vec3Var.getRawRoot()).invoke(layer, layer, ((IFn)AddVar.getRawRoot()).invoke(layer, BaseOffset)), RT.vector(0L, -1L, 0.4)), CardSizeVar.getRawRoot());
		return ((IFn)CenterHorizonLayoutVar.getRawRoot()).invoke(RT.vector(0.4, 1L, 0L), OneVectorVar.getRawRoot(), offset, cards);
	}
	
	public override bool HasArity(int c)
	{
		// Only arity 2 is accepted, matching invoke(layer, cards).
		if (c != 2)
		{
			return false;
		}
		return true;
	}
}
