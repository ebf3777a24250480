/*
 * Extends the DataStorage SOAP client, a SoapHttpClientProtocol subclass, with twenty-seven public
 * events whose add and remove accessors are written out by hand. Each event keeps its subscribers
 * in its own delegate field. Every accessor updates that field with the same lock-free loop: read
 * the current delegate, build a new one with Delegate.Combine or Delegate.Remove, and publish it
 * through Interlocked.CompareExchange, retrying whenever another thread changed the field in
 * between. No accessor takes a lock or raises an event; they only change the subscriber list, so
 * concurrent subscribe and unsubscribe calls do not overwrite one another's changes.
 */
namespace LicenseManagerProgram.localhost {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    
    
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribers are held in the deinitializeConnectorCompleted field as one immutable
        /// multicast delegate. The accessors never modify that delegate; they replace the field's
        /// reference with a newly built one, and CompareExchange relies on that reference to tell
        /// whether another thread got there first. Every other event in the class repeats this
        /// accessor pair unchanged, each with its own field.
        /// </summary>
        public event DeinitializeConnectorCompletedEventHandler DeinitializeConnectorCompleted {
            // Adds value to the invocation list. Delegate.Combine(null, value) returns value
            // itself, so the first subscriber simply becomes the field's content, while Combine(o,
            // null) returns o, so adding null leaves the list as it was. Adding the same handler
            // twice puts it in the list twice, and it will then be invoked twice.
            add {
                // The field is read once before the loop. Later passes reuse the value
                // CompareExchange returned, which is already the field's latest content, instead
                // of reading the field again.
                DeinitializeConnectorCompletedEventHandler h = deinitializeConnectorCompleted;
                // o is the snapshot a pass builds on, and it is the comparand that must still be
                // in the field for the write to go through.
                DeinitializeConnectorCompletedEventHandler o;
                do {
                    o = h;
                    // Delegate.Combine returns a new delegate typed as System.Delegate, hence the
                    // cast back; it cannot fail here because both operands have the same handler
                    // type. The snapshot o itself is left untouched, so any code that already
                    // copied it still sees the old list.
                    DeinitializeConnectorCompletedEventHandler n =
                        ((DeinitializeConnectorCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    // CompareExchange stores n only if the field still references o, and either
                    // way it returns what the field held before. Example: the field holds A, and
                    // thread 1 adds B while thread 2 adds C. Both read A. Thread 1 swaps in A+B,
                    // gets back A, and exits. Thread 2's exchange finds A+B rather than A, writes
                    // nothing and returns A+B. Its loop runs again with o = A+B, builds A+B+C and
                    // succeeds, so neither subscriber is lost.
                    h = System.Threading.Interlocked.CompareExchange(ref deinitializeConnectorCompleted, n, o);
                }
                while ((h != o));
            }
            // Removes value with the same retry loop. Delegate.Remove drops the last occurrence of
            // value's invocation list, so a handler added twice needs two removals. If value is
            // not subscribed, Remove returns o unchanged and the exchange writes back the same
            // reference. Removing the only subscriber yields null, which returns the field to its
            // empty state.
            remove {
                DeinitializeConnectorCompletedEventHandler h = deinitializeConnectorCompleted;
                DeinitializeConnectorCompletedEventHandler o;
                do {
                    o = h;
                    // Unlike the result in add, the result here may be null, which is a valid
                    // field value meaning no subscribers.
                    DeinitializeConnectorCompletedEventHandler n =
                        ((DeinitializeConnectorCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    // This is the same compare-and-swap as in add. If another thread subscribed or
                    // unsubscribed after o was taken, nothing is written and the next pass
                    // rebuilds n from the newer list, so that thread's change is kept.
                    h = System.Threading.Interlocked.CompareExchange(ref deinitializeConnectorCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Subscribers live in setServerEventCompleted. If no other thread touches that field
        /// during the call, each accessor's loop body runs exactly once: one read, one Combine or
        /// Remove, and one successful exchange.
        /// </summary>
        public event SetServerEventCompletedEventHandler SetServerEventCompleted {
            add {
                SetServerEventCompletedEventHandler h = setServerEventCompleted;
                SetServerEventCompletedEventHandler o;
                do {
                    o = h;
                    SetServerEventCompletedEventHandler n =
                        ((SetServerEventCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    // When this exchange fails, the rejected delegate n is simply dropped, and the
                    // next pass pays for one more Combine against the newer list.
                    h = System.Threading.Interlocked.CompareExchange(ref setServerEventCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                SetServerEventCompletedEventHandler h = setServerEventCompleted;
                SetServerEventCompletedEventHandler o;
                do {
                    o = h;
                    SetServerEventCompletedEventHandler n =
                        ((SetServerEventCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref setServerEventCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by setServerEventsBookCompleted. No lock is involved, so an add or remove never
        /// waits on another thread; under contention it only repeats its Combine or Remove against
        /// the list the other thread installed.
        /// </summary>
        public event SetServerEventsBookCompletedEventHandler SetServerEventsBookCompleted {
            add {
                SetServerEventsBookCompletedEventHandler h = setServerEventsBookCompleted;
                SetServerEventsBookCompletedEventHandler o;
                do {
                    o = h;
                    SetServerEventsBookCompletedEventHandler n =
                        ((SetServerEventsBookCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref setServerEventsBookCompleted, n, o);
                }
                while ((h != o));
            }
            // Unsubscribing a handler that was never added has no effect: Remove hands back o, the
            // exchange succeeds with that same reference, and the field stays as it was.
            remove {
                SetServerEventsBookCompletedEventHandler h = setServerEventsBookCompleted;
                SetServerEventsBookCompletedEventHandler o;
                do {
                    o = h;
                    SetServerEventsBookCompletedEventHandler n =
                        ((SetServerEventsBookCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref setServerEventsBookCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getServerSessionCompleted. Each successful exchange installs a fresh delegate,
        /// so code that copied the field earlier keeps the list as it was at copy time, and later
        /// adds and removes only show up in later copies.
        /// </summary>
        public event GetServerSessionCompletedEventHandler GetServerSessionCompleted {
            add {
                GetServerSessionCompletedEventHandler h = getServerSessionCompleted;
                GetServerSessionCompletedEventHandler o;
                do {
                    o = h;
                    GetServerSessionCompletedEventHandler n =
                        ((GetServerSessionCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getServerSessionCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                GetServerSessionCompletedEventHandler h = getServerSessionCompleted;
                GetServerSessionCompletedEventHandler o;
                do {
                    o = h;
                    GetServerSessionCompletedEventHandler n =
                        ((GetServerSessionCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getServerSessionCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by invokeRemoteMethodCompleted. The do-while makes at least one attempt, and the
        /// loop ends as soon as a pass finds the field unchanged between taking its snapshot and
        /// making its exchange.
        /// </summary>
        public event InvokeRemoteMethodCompletedEventHandler InvokeRemoteMethodCompleted {
            add {
                InvokeRemoteMethodCompletedEventHandler h = invokeRemoteMethodCompleted;
                InvokeRemoteMethodCompletedEventHandler o;
                do {
                    o = h;
                    InvokeRemoteMethodCompletedEventHandler n =
                        ((InvokeRemoteMethodCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref invokeRemoteMethodCompleted, n, o);
                }
                while ((h != o));
            }
            // Remove keeps the remaining handlers in the order they were combined. For example,
            // removing B from A+B+C leaves A+C, not C+A.
            remove {
                InvokeRemoteMethodCompletedEventHandler h = invokeRemoteMethodCompleted;
                InvokeRemoteMethodCompletedEventHandler o;
                do {
                    o = h;
                    InvokeRemoteMethodCompletedEventHandler n =
                        ((InvokeRemoteMethodCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref invokeRemoteMethodCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by invokeServerMethodCompleted. Combine appends value after the handlers already
        /// in o, so handlers end up in subscription order: adding X to A+B gives A+B+X.
        /// </summary>
        public event InvokeServerMethodCompletedEventHandler InvokeServerMethodCompleted {
            add {
                InvokeServerMethodCompletedEventHandler h = invokeServerMethodCompleted;
                InvokeServerMethodCompletedEventHandler o;
                do {
                    o = h;
                    InvokeServerMethodCompletedEventHandler n =
                        ((InvokeServerMethodCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref invokeServerMethodCompleted, n, o);
                }
                while ((h != o));
            }
            // The snapshot and the field must hold the same handler type for Remove to work on
            // them. Both are InvokeServerMethodCompletedEventHandler here, as the cast back on the
            // result expects.
            remove {
                InvokeServerMethodCompletedEventHandler h = invokeServerMethodCompleted;
                InvokeServerMethodCompletedEventHandler o;
                do {
                    o = h;
                    InvokeServerMethodCompletedEventHandler n =
                        ((InvokeServerMethodCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref invokeServerMethodCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by connectInvokeDebugCompleted. Subscribing null is accepted: Combine returns the
        /// current list, and the exchange stores the same reference again, leaving the subscribers
        /// unchanged.
        /// </summary>
        public event ConnectInvokeDebugCompletedEventHandler ConnectInvokeDebugCompleted {
            add {
                ConnectInvokeDebugCompletedEventHandler h = connectInvokeDebugCompleted;
                ConnectInvokeDebugCompletedEventHandler o;
                do {
                    o = h;
                    ConnectInvokeDebugCompletedEventHandler n =
                        ((ConnectInvokeDebugCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref connectInvokeDebugCompleted, n, o);
                }
                while ((h != o));
            }
            // Remove(null, value) returns null, so unsubscribing while nobody is subscribed leaves
            // the field null.
            remove {
                ConnectInvokeDebugCompletedEventHandler h = connectInvokeDebugCompleted;
                ConnectInvokeDebugCompletedEventHandler o;
                do {
                    o = h;
                    ConnectInvokeDebugCompletedEventHandler n =
                        ((ConnectInvokeDebugCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref connectInvokeDebugCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by disconnectInvokeDebugCompleted. An add and a remove racing on this field are
        /// ordered by the exchange, and the loser rebuilds its result from the winner's list.
        /// Example: with A+B in the field, one thread removes B while another adds C; if the add
        /// wins, the field becomes A+B+C, and the remover retries and ends with A+C.
        /// </summary>
        public event DisconnectInvokeDebugCompletedEventHandler DisconnectInvokeDebugCompleted {
            add {
                DisconnectInvokeDebugCompletedEventHandler h = disconnectInvokeDebugCompleted;
                DisconnectInvokeDebugCompletedEventHandler o;
                do {
                    o = h;
                    DisconnectInvokeDebugCompletedEventHandler n =
                        ((DisconnectInvokeDebugCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref disconnectInvokeDebugCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                DisconnectInvokeDebugCompletedEventHandler h = disconnectInvokeDebugCompleted;
                DisconnectInvokeDebugCompletedEventHandler o;
                do {
                    o = h;
                    DisconnectInvokeDebugCompletedEventHandler n =
                        ((DisconnectInvokeDebugCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref disconnectInvokeDebugCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getInvokeDebugCallCompleted. The local h carries over between passes, so each
        /// retry starts from the value the failed exchange observed rather than from the first
        /// read, which may be stale by then.
        /// </summary>
        public event GetInvokeDebugCallCompletedEventHandler GetInvokeDebugCallCompleted {
            add {
                GetInvokeDebugCallCompletedEventHandler h = getInvokeDebugCallCompleted;
                GetInvokeDebugCallCompletedEventHandler o;
                do {
                    o = h;
                    GetInvokeDebugCallCompletedEventHandler n =
                        ((GetInvokeDebugCallCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getInvokeDebugCallCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                GetInvokeDebugCallCompletedEventHandler h = getInvokeDebugCallCompleted;
                GetInvokeDebugCallCompletedEventHandler o;
                do {
                    o = h;
                    GetInvokeDebugCallCompletedEventHandler n =
                        ((GetInvokeDebugCallCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    // A pass whose Remove found nothing to drop still has to go through this
                    // exchange. If the field moved in the meantime, the retry searches the newer
                    // list, which may by then contain value.
                    h = System.Threading.Interlocked.CompareExchange(ref getInvokeDebugCallCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by setInvokeDebugResultCompleted. Combine throws ArgumentException for delegates
        /// of different types; here o and value always share the
        /// SetInvokeDebugResultCompletedEventHandler type, because the field and the accessor
        /// parameter are both declared with it.
        /// </summary>
        public event SetInvokeDebugResultCompletedEventHandler SetInvokeDebugResultCompleted {
            add {
                SetInvokeDebugResultCompletedEventHandler h = setInvokeDebugResultCompleted;
                SetInvokeDebugResultCompletedEventHandler o;
                do {
                    o = h;
                    SetInvokeDebugResultCompletedEventHandler n =
                        ((SetInvokeDebugResultCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref setInvokeDebugResultCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                SetInvokeDebugResultCompletedEventHandler h = setInvokeDebugResultCompleted;
                SetInvokeDebugResultCompletedEventHandler o;
                do {
                    o = h;
                    SetInvokeDebugResultCompletedEventHandler n =
                        ((SetInvokeDebugResultCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref setInvokeDebugResultCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getPalletsBookCompleted. If value is itself a multicast delegate, Combine
        /// appends all of its handlers: adding X+Y to A gives A+X+Y in one exchange.
        /// </summary>
        public event GetPalletsBookCompletedEventHandler GetPalletsBookCompleted {
            add {
                GetPalletsBookCompletedEventHandler h = getPalletsBookCompleted;
                GetPalletsBookCompletedEventHandler o;
                do {
                    o = h;
                    GetPalletsBookCompletedEventHandler n =
                        ((GetPalletsBookCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getPalletsBookCompleted, n, o);
                }
                while ((h != o));
            }
            // Remove looks for value's whole invocation list as one contiguous run. Removing X+Y
            // from A+X+Y leaves A, while removing A+Y from A+X+Y finds no such run and leaves the
            // list unchanged.
            remove {
                GetPalletsBookCompletedEventHandler h = getPalletsBookCompleted;
                GetPalletsBookCompletedEventHandler o;
                do {
                    o = h;
                    GetPalletsBookCompletedEventHandler n =
                        ((GetPalletsBookCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getPalletsBookCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by setPalletsBookCompleted. The field starts out null until the first add, and
        /// Combine with a null snapshot just returns value, so no special case for the empty state
        /// is needed.
        /// </summary>
        public event SetPalletsBookCompletedEventHandler SetPalletsBookCompleted {
            add {
                SetPalletsBookCompletedEventHandler h = setPalletsBookCompleted;
                SetPalletsBookCompletedEventHandler o;
                do {
                    o = h;
                    SetPalletsBookCompletedEventHandler n =
                        ((SetPalletsBookCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref setPalletsBookCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                SetPalletsBookCompletedEventHandler h = setPalletsBookCompleted;
                SetPalletsBookCompletedEventHandler o;
                do {
                    o = h;
                    SetPalletsBookCompletedEventHandler n =
                        ((SetPalletsBookCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref setPalletsBookCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getTimeZoneCompleted. Each event has its own field, so contention here never
        /// causes retries on any other event's accessors.
        /// </summary>
        public event GetTimeZoneCompletedEventHandler GetTimeZoneCompleted {
            add {
                GetTimeZoneCompletedEventHandler h = getTimeZoneCompleted;
                GetTimeZoneCompletedEventHandler o;
                do {
                    o = h;
                    GetTimeZoneCompletedEventHandler n =
                        ((GetTimeZoneCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getTimeZoneCompleted, n, o);
                }
                while ((h != o));
            }
            // When a handler was added several times, only the last copy is removed per call. For
            // example, from A+B+A, removing A leaves A+B.
            remove {
                GetTimeZoneCompletedEventHandler h = getTimeZoneCompleted;
                GetTimeZoneCompletedEventHandler o;
                do {
                    o = h;
                    GetTimeZoneCompletedEventHandler n =
                        ((GetTimeZoneCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getTimeZoneCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getCurrentDateTimeCompleted. Subscribing and then unsubscribing the same
        /// handler restores the earlier invocation list, though not necessarily the same delegate
        /// instance.
        /// </summary>
        public event GetCurrentDateTimeCompletedEventHandler GetCurrentDateTimeCompleted {
            add {
                GetCurrentDateTimeCompletedEventHandler h = getCurrentDateTimeCompleted;
                GetCurrentDateTimeCompletedEventHandler o;
                do {
                    o = h;
                    GetCurrentDateTimeCompletedEventHandler n =
                        ((GetCurrentDateTimeCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getCurrentDateTimeCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                GetCurrentDateTimeCompletedEventHandler h = getCurrentDateTimeCompleted;
                GetCurrentDateTimeCompletedEventHandler o;
                do {
                    o = h;
                    GetCurrentDateTimeCompletedEventHandler n =
                        ((GetCurrentDateTimeCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getCurrentDateTimeCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by checkConnectionCompleted. The add accessor only changes the stored list; it
        /// does not invoke value or check what the handler does.
        /// </summary>
        public event CheckConnectionCompletedEventHandler CheckConnectionCompleted {
            add {
                CheckConnectionCompletedEventHandler h = checkConnectionCompleted;
                CheckConnectionCompletedEventHandler o;
                do {
                    o = h;
                    CheckConnectionCompletedEventHandler n =
                        ((CheckConnectionCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref checkConnectionCompleted, n, o);
                }
                while ((h != o));
            }
            // After a successful remove the field may be null. Any code reading it has to handle
            // that case, as with every other event field here.
            remove {
                CheckConnectionCompletedEventHandler h = checkConnectionCompleted;
                CheckConnectionCompletedEventHandler o;
                do {
                    o = h;
                    CheckConnectionCompletedEventHandler n =
                        ((CheckConnectionCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref checkConnectionCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by needExchangeTerminalCompleted. Each pass's work is a pure function of the
        /// snapshot o and value, which is why a failed pass can be discarded and redone without
        /// side effects.
        /// </summary>
        public event NeedExchangeTerminalCompletedEventHandler NeedExchangeTerminalCompleted {
            add {
                NeedExchangeTerminalCompletedEventHandler h = needExchangeTerminalCompleted;
                NeedExchangeTerminalCompletedEventHandler o;
                do {
                    o = h;
                    NeedExchangeTerminalCompletedEventHandler n =
                        ((NeedExchangeTerminalCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref needExchangeTerminalCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                NeedExchangeTerminalCompletedEventHandler h = needExchangeTerminalCompleted;
                NeedExchangeTerminalCompletedEventHandler o;
                do {
                    o = h;
                    NeedExchangeTerminalCompletedEventHandler n =
                        ((NeedExchangeTerminalCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref needExchangeTerminalCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getDocumentsForProcessingCompleted. As with the other events, adding null
        /// leaves the field's list unchanged, and adding the same handler twice results in it being
        /// invoked twice.
        /// </summary>
        public event GetDocumentsForProcessingCompletedEventHandler GetDocumentsForProcessingCompleted {
            add {
                GetDocumentsForProcessingCompletedEventHandler h = getDocumentsForProcessingCompleted;
                GetDocumentsForProcessingCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentsForProcessingCompletedEventHandler n =
                        ((GetDocumentsForProcessingCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentsForProcessingCompleted, n, o);
                }
                while ((h != o));
            }
            // Removing the sole handler sets the field back to null through this exchange, so the
            // event then reads as having no subscribers.
            remove {
                GetDocumentsForProcessingCompletedEventHandler h = getDocumentsForProcessingCompleted;
                GetDocumentsForProcessingCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentsForProcessingCompletedEventHandler n =
                        ((GetDocumentsForProcessingCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentsForProcessingCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getDocumentForProcessingByIdCompleted. Many threads adding at once all
        /// eventually succeed; each failed exchange means some other thread's exchange succeeded,
        /// so the field keeps moving forward.
        /// </summary>
        public event GetDocumentForProcessingByIdCompletedEventHandler GetDocumentForProcessingByIdCompleted {
            add {
                GetDocumentForProcessingByIdCompletedEventHandler h = getDocumentForProcessingByIdCompleted;
                GetDocumentForProcessingByIdCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentForProcessingByIdCompletedEventHandler n =
                        ((GetDocumentForProcessingByIdCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentForProcessingByIdCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                GetDocumentForProcessingByIdCompletedEventHandler h = getDocumentForProcessingByIdCompleted;
                GetDocumentForProcessingByIdCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentForProcessingByIdCompletedEventHandler n =
                        ((GetDocumentForProcessingByIdCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentForProcessingByIdCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getDocumentByBarcodeCompleted. Subscriptions are independent of any web
        /// service call made through the class; the accessors only touch this field.
        /// </summary>
        public event GetDocumentByBarcodeCompletedEventHandler GetDocumentByBarcodeCompleted {
            add {
                GetDocumentByBarcodeCompletedEventHandler h = getDocumentByBarcodeCompleted;
                GetDocumentByBarcodeCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentByBarcodeCompletedEventHandler n =
                        ((GetDocumentByBarcodeCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentByBarcodeCompleted, n, o);
                }
                while ((h != o));
            }
            // The removal uses delegate equality, so another delegate instance for the same target
            // and method counts as a match and removes that handler.
            remove {
                GetDocumentByBarcodeCompletedEventHandler h = getDocumentByBarcodeCompleted;
                GetDocumentByBarcodeCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentByBarcodeCompletedEventHandler n =
                        ((GetDocumentByBarcodeCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentByBarcodeCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by submitDocumentsCompleted. A handler subscribed once and removed once leaves
        /// the list exactly as it was before the subscription, assuming no other thread changed it
        /// in between.
        /// </summary>
        public event SubmitDocumentsCompletedEventHandler SubmitDocumentsCompleted {
            add {
                SubmitDocumentsCompletedEventHandler h = submitDocumentsCompleted;
                SubmitDocumentsCompletedEventHandler o;
                do {
                    o = h;
                    SubmitDocumentsCompletedEventHandler n =
                        ((SubmitDocumentsCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref submitDocumentsCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                SubmitDocumentsCompletedEventHandler h = submitDocumentsCompleted;
                SubmitDocumentsCompletedEventHandler o;
                do {
                    o = h;
                    SubmitDocumentsCompletedEventHandler n =
                        ((SubmitDocumentsCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref submitDocumentsCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getDocumentByIdCompleted. The field is only ever written through
        /// CompareExchange in these accessors, so every write is based on the value it replaces.
        /// </summary>
        public event GetDocumentByIdCompletedEventHandler GetDocumentByIdCompleted {
            add {
                GetDocumentByIdCompletedEventHandler h = getDocumentByIdCompleted;
                GetDocumentByIdCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentByIdCompletedEventHandler n =
                        ((GetDocumentByIdCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentByIdCompleted, n, o);
                }
                while ((h != o));
            }
            // If several threads remove different handlers at once, each retry removes its own
            // handler from the latest list. Example: from A+B+C, removing A and C concurrently
            // ends with B whichever exchange wins first.
            remove {
                GetDocumentByIdCompletedEventHandler h = getDocumentByIdCompleted;
                GetDocumentByIdCompletedEventHandler o;
                do {
                    o = h;
                    GetDocumentByIdCompletedEventHandler n =
                        ((GetDocumentByIdCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDocumentByIdCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getDistributedDocumentsCountForTypesCompleted. Its add and remove loops are
        /// identical to every other event's; only the handler type and the field differ.
        /// </summary>
        public event GetDistributedDocumentsCountForTypesCompletedEventHandler GetDistributedDocumentsCountForTypesCompleted {
            add {
                GetDistributedDocumentsCountForTypesCompletedEventHandler h = getDistributedDocumentsCountForTypesCompleted;
                GetDistributedDocumentsCountForTypesCompletedEventHandler o;
                do {
                    o = h;
                    GetDistributedDocumentsCountForTypesCompletedEventHandler n =
                        ((GetDistributedDocumentsCountForTypesCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDistributedDocumentsCountForTypesCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                GetDistributedDocumentsCountForTypesCompletedEventHandler h = getDistributedDocumentsCountForTypesCompleted;
                GetDistributedDocumentsCountForTypesCompletedEventHandler o;
                do {
                    o = h;
                    GetDistributedDocumentsCountForTypesCompletedEventHandler n =
                        ((GetDistributedDocumentsCountForTypesCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDistributedDocumentsCountForTypesCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getDistributedDocumentsCountCompleted. An add that loses the race repeats its
        /// Combine against the list the winner installed, so the handler that thread added stays in
        /// the final list.
        /// </summary>
        public event GetDistributedDocumentsCountCompletedEventHandler GetDistributedDocumentsCountCompleted {
            add {
                GetDistributedDocumentsCountCompletedEventHandler h = getDistributedDocumentsCountCompleted;
                GetDistributedDocumentsCountCompletedEventHandler o;
                do {
                    o = h;
                    GetDistributedDocumentsCountCompletedEventHandler n =
                        ((GetDistributedDocumentsCountCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDistributedDocumentsCountCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                GetDistributedDocumentsCountCompletedEventHandler h = getDistributedDocumentsCountCompleted;
                GetDistributedDocumentsCountCompletedEventHandler o;
                do {
                    o = h;
                    GetDistributedDocumentsCountCompletedEventHandler n =
                        ((GetDistributedDocumentsCountCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getDistributedDocumentsCountCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getServerHostedDescriptionsCompleted. Invocation order follows the order in
        /// which exchanges succeeded, not the order in which threads entered add.
        /// </summary>
        public event GetServerHostedDescriptionsCompletedEventHandler GetServerHostedDescriptionsCompleted {
            add {
                GetServerHostedDescriptionsCompletedEventHandler h = getServerHostedDescriptionsCompleted;
                GetServerHostedDescriptionsCompletedEventHandler o;
                do {
                    o = h;
                    GetServerHostedDescriptionsCompletedEventHandler n =
                        ((GetServerHostedDescriptionsCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getServerHostedDescriptionsCompleted, n, o);
                }
                while ((h != o));
            }
            // Removing a handler leaves every other handler in place, including other copies of
            // the same handler added earlier.
            remove {
                GetServerHostedDescriptionsCompletedEventHandler h = getServerHostedDescriptionsCompleted;
                GetServerHostedDescriptionsCompletedEventHandler o;
                do {
                    o = h;
                    GetServerHostedDescriptionsCompletedEventHandler n =
                        ((GetServerHostedDescriptionsCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getServerHostedDescriptionsCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getAllDocumentsCompleted. Reading the field without a lock is enough here
        /// because each delegate is immutable: a reader sees either the old list or the new one,
        /// never a partial mix.
        /// </summary>
        public event GetAllDocumentsCompletedEventHandler GetAllDocumentsCompleted {
            add {
                GetAllDocumentsCompletedEventHandler h = getAllDocumentsCompleted;
                GetAllDocumentsCompletedEventHandler o;
                do {
                    o = h;
                    GetAllDocumentsCompletedEventHandler n =
                        ((GetAllDocumentsCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getAllDocumentsCompleted, n, o);
                }
                while ((h != o));
            }
            // Remove never throws for a handler that is absent or null; both cases return o, and
            // the exchange confirms that the list was left as it was.
            remove {
                GetAllDocumentsCompletedEventHandler h = getAllDocumentsCompleted;
                GetAllDocumentsCompletedEventHandler o;
                do {
                    o = h;
                    GetAllDocumentsCompletedEventHandler n =
                        ((GetAllDocumentsCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getAllDocumentsCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by getAllDocumentsWithFinishedCheckCompleted. The accessor pair matches the
        /// others, so a change to this pattern has to be made in all twenty-seven events for their
        /// behaviour to stay consistent.
        /// </summary>
        public event GetAllDocumentsWithFinishedCheckCompletedEventHandler GetAllDocumentsWithFinishedCheckCompleted {
            add {
                GetAllDocumentsWithFinishedCheckCompletedEventHandler h = getAllDocumentsWithFinishedCheckCompleted;
                GetAllDocumentsWithFinishedCheckCompletedEventHandler o;
                do {
                    o = h;
                    GetAllDocumentsWithFinishedCheckCompletedEventHandler n =
                        ((GetAllDocumentsWithFinishedCheckCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getAllDocumentsWithFinishedCheckCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                GetAllDocumentsWithFinishedCheckCompletedEventHandler h = getAllDocumentsWithFinishedCheckCompleted;
                GetAllDocumentsWithFinishedCheckCompletedEventHandler o;
                do {
                    o = h;
                    GetAllDocumentsWithFinishedCheckCompletedEventHandler n =
                        ((GetAllDocumentsWithFinishedCheckCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    h = System.Threading.Interlocked.CompareExchange(ref getAllDocumentsWithFinishedCheckCompleted, n, o);
                }
                while ((h != o));
            }
        }
        
        /// <summary>
        /// Backed by setDocumentsCompleted, the last event in the class. Like the others, it starts
        /// with no subscribers and only changes through the exchange loops below.
        /// </summary>
        public event SetDocumentsCompletedEventHandler SetDocumentsCompleted {
            add {
                SetDocumentsCompletedEventHandler h = setDocumentsCompleted;
                SetDocumentsCompletedEventHandler o;
                do {
                    o = h;
                    SetDocumentsCompletedEventHandler n =
                        ((SetDocumentsCompletedEventHandler)(System.Delegate.Combine(o, value)));
                    // On success the field holds the list with value appended. On failure the
                    // returned list becomes the next snapshot, and the loop repeats until an
                    // exchange goes through.
                    h = System.Threading.Interlocked.CompareExchange(ref setDocumentsCompleted, n, o);
                }
                while ((h != o));
            }
            remove {
                SetDocumentsCompletedEventHandler h = setDocumentsCompleted;
                SetDocumentsCompletedEventHandler o;
                do {
                    o = h;
                    SetDocumentsCompletedEventHandler n =
                        ((SetDocumentsCompletedEventHandler)(System.Delegate.Remove(o, value)));
                    // After this exchange succeeds, value's last occurrence is gone from the
                    // field. If value was never present, the field keeps the same reference it
                    // held before the call.
                    h = System.Threading.Interlocked.CompareExchange(ref setDocumentsCompleted, n, o);
                }
                while ((h != o));
            }
        }
    }
}
