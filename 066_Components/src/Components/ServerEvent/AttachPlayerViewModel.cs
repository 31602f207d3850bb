/*
 * Pairs a payload with the seat index it attaches to.
 */
namespace Components.ServerEvent {
	public class AttachPlayerViewModel<T> {
		public int index;	// 0 ~ 3.
		public T model;
	}
	
}
