"""Stand-in for PayU's payment-status API (a billing service that can't be had here).

POST /payment/op/getPaymentResponse?merchantTransactionIds=<id> answers
{"result":[{"merchantTransactionId":"<id>","postBackParam":{"status":...}}]} with the status
"pending" for every transaction, unless a test's own call POST /test/mark-paid?txnid=<id> has
marked that transaction paid, after which it answers "success".
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

paid = set()


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        if url.path == '/test/mark-paid':
            paid.add(query['txnid'][0])
            body = {'status': 'marked'}
        else:
            txnid = query.get('merchantTransactionIds', [''])[0]
            status = 'success' if txnid in paid else 'pending'
            body = {'result': [{'merchantTransactionId': txnid, 'postBackParam': {'status': status}}]}
        data = json.dumps(body).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8090), Handler).serve_forever()
