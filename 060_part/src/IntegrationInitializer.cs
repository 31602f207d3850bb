/*
 * Evaluates a fixed series of top-level expressions when called: the client expression first, then
 * the integration expressions in numbered order, each one once.
 */
using Magic;
using clojure.lang;

public static class IntegrationInitializer {
// initialize expressions
public static void Initialize() {
        integrated_client_expr_32.eval();
    big_two_integration_expr_0.eval();
    big_two_integration_expr_1.eval();
    big_two_integration_expr_2.eval();
    big_two_integration_expr_3.eval();
    big_two_integration_expr_4.eval();
    big_two_integration_expr_5.eval();
    big_two_integration_expr_6.eval();
    big_two_integration_expr_7.eval();
    big_two_integration_expr_8.eval();
    big_two_integration_expr_9.eval();
}
}
