/// <summary>
/// Sets up the namespace through design_expr_15.Evaluate, which switches into it and loads its
/// requires, then runs seven more eval steps in numbered order; the namespace setup comes first,
/// ahead of all the others.
/// </summary>
public static class SyncEventAuthBootstrap
{
 public static void Initialize()
 {
  global::nornerio.integrated_client.design_expr_15.Evaluate();
  global::nornerio.integrated_client.design.sync_event_after_auth_expr_1.eval();
  global::nornerio.integrated_client.design.sync_event_after_auth_expr_2.eval();
  global::nornerio.integrated_client.design.sync_event_after_auth_expr_3.eval();
  global::nornerio.integrated_client.design.sync_event_after_auth_expr_4.eval();
  global::nornerio.integrated_client.design.sync_event_after_auth_expr_5.eval();
  global::nornerio.integrated_client.design.sync_event_after_auth_expr_6.eval();
  global::nornerio.integrated_client.design.sync_event_after_auth_expr_7.eval();
 }
}
