/*
 * Loads the nornerio.prop.operations namespace. Its single eval method switches the current
 * namespace to it, replaces the namespace's metadata with a map holding only a :doc string,
 * invokes a NamespaceLoader, and then runs a NamespaceDeclarer inside a transaction. The order
 * matters: in-ns creates the namespace if it is absent, and the resetMeta step finds it with
 * Namespace.find, which would not find it if in-ns had not run first.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

namespace nornerio {
/// <summary>
/// Enters the namespace, replaces its metadata with the doc map, runs the loader, and registers the
/// namespace as loaded.
/// </summary>
public static class prop_expr_1 {
    /// <summary>
    /// The doc map is attached twice, once as metadata on the symbol passed to in-ns and once
    /// through resetMeta on the namespace object. The second step replaces any metadata the
    /// namespace already carried, so keys from an earlier load are dropped and only :doc remains.
    /// The loader runs while this namespace is still current, and the declarer runs only after the
    /// loader returns.
    /// </summary>
    public static void eval() {
        ((IFn)(Object)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((clojure.lang.Symbol)(Object)((IObj)(Object)Symbol.intern((string)null, "nornerio.prop.operations")).withMeta((IPersistentMap)((APersistentMap)(Object)RT.mapUniqueKeys(new Object[]{Keyword.intern((string)null, "doc"), @"道具的业务层核心操作.

  本单元是项目的业务逻辑的核心实现层。它力求保持纯函数设计，即其目的是将用户的请求数据进行函数式
  变换输出。其输出的结果由纯数据结构表达，具体的副作用（持久化等）则是由其他外部函数（一般用参数
  送进本单元）来执行。

  核心的抽象数据结构是请求数据(req)，它最初只包含用户单次操作的请求数据。本单元将不断对它进行
  操作，即流式处理。一般地一个请求将：

   1. 注入上下文相关数据(context)，一般包含历史数据等
   1. 根据请求种类调用具体的业务函数，其结果将合并进 req 进行进一步处理
     - 需要返回给用户的数据将放进 :response 域
     - 需要执行副作用（其将更新 context) 的则将副作用定义为 :effects
   1. 执行 effects 副作用，将其结果合并进 :context
   1. 从 response 中取出用户需要的数据。
  "}))));
((AReference)Namespace.find((clojure.lang.Symbol)(Object)((IObj)(Object)Symbol.intern((string)null, "nornerio.prop.operations")).withMeta((IPersistentMap)((APersistentMap)(Object)RT.mapUniqueKeys(new Object[]{Keyword.intern((string)null, "doc"), @"道具的业务层核心操作.

  本单元是项目的业务逻辑的核心实现层。它力求保持纯函数设计，即其目的是将用户的请求数据进行函数式
  变换输出。其输出的结果由纯数据结构表达，具体的副作用（持久化等）则是由其他外部函数（一般用参数
  送进本单元）来执行。

  核心的抽象数据结构是请求数据(req)，它最初只包含用户单次操作的请求数据。本单元将不断对它进行
  操作，即流式处理。一般地一个请求将：

   1. 注入上下文相关数据(context)，一般包含历史数据等
   1. 根据请求种类调用具体的业务函数，其结果将合并进 req 进行进一步处理
     - 需要返回给用户的数据将放进 :response 域
     - 需要执行副作用（其将更新 context) 的则将副作用定义为 :effects
   1. 执行 effects 副作用，将其结果合并进 :context
   1. 从 response 中取出用户需要的数据。
  "}))))).resetMeta((IPersistentMap)((APersistentMap)(Object)RT.mapUniqueKeys(new Object[]{Keyword.intern((string)null, "doc"), @"道具的业务层核心操作.

  本单元是项目的业务逻辑的核心实现层。它力求保持纯函数设计，即其目的是将用户的请求数据进行函数式
  变换输出。其输出的结果由纯数据结构表达，具体的副作用（持久化等）则是由其他外部函数（一般用参数
  送进本单元）来执行。

  核心的抽象数据结构是请求数据(req)，它最初只包含用户单次操作的请求数据。本单元将不断对它进行
  操作，即流式处理。一般地一个请求将：

   1. 注入上下文相关数据(context)，一般包含历史数据等
   1. 根据请求种类调用具体的业务函数，其结果将合并进 req 进行进一步处理
     - 需要返回给用户的数据将放进 :response 域
     - 需要执行副作用（其将更新 context) 的则将副作用定义为 :effects
   1. 执行 effects 副作用，将其结果合并进 :context
   1. 从 response 中取出用户需要的数据。
  "})));
((IFn)(Object)new NamespaceLoader()).invoke();
// The guard keeps clojure.core itself from being added to the loaded libs; for this namespace
// symbol the check is always true.
if(!(((clojure.lang.Symbol)(Object)((IObj)(Object)Symbol.intern((string)null, "nornerio.prop.operations")).withMeta((IPersistentMap)((APersistentMap)(Object)RT.mapUniqueKeys(new Object[]{Keyword.intern((string)null, "doc"), @"道具的业务层核心操作.

  本单元是项目的业务逻辑的核心实现层。它力求保持纯函数设计，即其目的是将用户的请求数据进行函数式
  变换输出。其输出的结果由纯数据结构表达，具体的副作用（持久化等）则是由其他外部函数（一般用参数
  送进本单元）来执行。

  核心的抽象数据结构是请求数据(req)，它最初只包含用户单次操作的请求数据。本单元将不断对它进行
  操作，即流式处理。一般地一个请求将：

   1. 注入上下文相关数据(context)，一般包含历史数据等
   1. 根据请求种类调用具体的业务函数，其结果将合并进 req 进行进一步处理
     - 需要返回给用户的数据将放进 :response 域
     - 需要执行副作用（其将更新 context) 的则将副作用定义为 :effects
   1. 执行 effects 副作用，将其结果合并进 :context
   1. 从 response 中取出用户需要的数据。
  "})))).Equals(Symbol.intern((string)null, "clojure.core")))) {
// Registration needs a transaction because NamespaceDeclarer uses commute.
LockingTransaction.runInTransaction((IFn)new NamespaceDeclarer());
}
    }
}

}
