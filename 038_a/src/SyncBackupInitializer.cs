/*
 * Loads the sync-backup-after-queue namespace by running its setup step and then its numbered
 * definitions, strictly in the order listed.
 */
using clojure.lang;

public static class SyncBackupInitializer{
public static void Initialize(){
// This must come first because it switches into the namespace and loads fun-map. The later steps
// bind vars that handlers read through getRawRoot at call time, so all of them should run before
// any handler is invoked.
nornerio.integrated_client.design_expr_12.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_0.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_1.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_2.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_3.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_4.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_5.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_6.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_7.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_8.eval();
nornerio.integrated_client.design.game.sync_backup_after_queue_expr_9.eval();
}
}
