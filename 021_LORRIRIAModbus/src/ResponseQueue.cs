/*
 * A FIFO of request and response pairs where every operation takes the same private lock. Separate
 * calls such as Count followed by Dequeue are not atomic together.
 */
using System.Collections.Generic;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.Modbus {
  public class ResponseQueue {
    public ResponseQueue() : this(10) {
    }
    private object m_lock = null;
    private Queue<Item> m_queue = null;
    public ResponseQueue(int initialCapacity) {
      m_lock = new object();
      m_queue = new Queue<Item>(initialCapacity);
    }

    public void Clear() {
      lock (m_lock) {
        m_queue.Clear();
      }
    }
    public Item Dequeue() {
      lock (m_lock) {
        // Queue<T> throws InvalidOperationException when the queue is empty; Peek behaves the same
        // way.
        return m_queue.Dequeue();
      }
    }
    public void Enqueue(Item item) {
      lock (m_lock) {
        m_queue.Enqueue(item);
      }
    }
    public void Enqueue(object requestData, ResponsePacket response) {
      this.Enqueue(new Item(requestData, response));
    }
    public void Enqueue(RequestPacket request, object requestData, ResponsePacket response) {
      this.Enqueue(new Item(request, requestData, response));
    }
    public Item Peek() {
      lock (m_lock) {
        return m_queue.Peek();
      }
    }
    //
    public int Count {
      get {
        lock (m_lock) {
          return m_queue.Count;
        }
      }
    }
    // Queue item
    public class Item {
      private RequestPacket m_request;
      private object m_requestData;
      private ResponsePacket m_response;
      public Item(RequestPacket request, object requestData, ResponsePacket response) {
        m_request = request;
        m_requestData = requestData;
        m_response = response;
      }
      /// <summary>
      /// Leaves Request null, so consumers of such items must not assume a request packet is
      /// present.
      /// </summary>
      public Item(object requestData, ResponsePacket response) : this(null, requestData, response) {
      }
      public RequestPacket Request {
        get { return m_request; }
      }
      public object RequestData {
        get { return m_requestData; }
      }
      public ResponsePacket Response {
        get { return m_response; }
      }
    }
  }
}// LORRIRIA.Modbus
