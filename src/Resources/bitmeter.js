var maxValue = %maxscalevalue%;
var graphRefresh = %graphRefresh% * 1000;
var statsRefresh = %statsRefresh% * 1000;
var timeout = %timeout% * 1000;
var seconds = 100, barWidth = 5, graphHeight = 150;
var dl = [], ul = [];
var timeStamp = 0;

// Fetches url, giving the text to onDone, and calls again after period, whether it answered,
// failed or timed out.
function poll(url, onDone, period) {
	var xhr = new XMLHttpRequest();
	xhr.open("GET", url(), true);
	xhr.timeout = timeout;
	xhr.onload = function () { if (xhr.status == 200) onDone(xhr.responseText); };
	xhr.onloadend = function () { setTimeout(function () { poll(url, onDone, period); }, period); };
	xhr.send();
}

// The answer is "timestamp|dl:ul,dl:ul,...", oldest second first.
function gotData(text) {
	var parts = text.split("|");
	timeStamp = parts[0];
	if (parts[1] != "") {
		var values = parts[1].split(",");
		for (var i = 0; i < values.length; i++) {
			var v = values[i].split(":");
			dl.push(Number(v[0]));
			ul.push(Number(v[1]));
		}
	}
	dl = dl.slice(-seconds);
	ul = ul.slice(-seconds);
	draw();
}

function barHeight(value) {
	return Math.round(Math.min(value, maxValue) / maxValue * graphHeight);
}

function bar(cls, left, height) {
	return height > 0 ? '<div class="' + cls + '" style="left:' + left + 'px;height:' + height + 'px"></div>' : "";
}

// The taller of download and upload is drawn in its own colour, and the part they share over it.
function draw() {
	var html = "";
	for (var i = 0; i < dl.length; i++) {
		var left = (seconds - dl.length + i) * barWidth;
		var d = barHeight(dl[i]), u = barHeight(ul[i]);
		html += bar(d >= u ? "dl" : "ul", left, Math.max(d, u)) + bar("ol", left, Math.min(d, u));
	}
	document.getElementById("graph").innerHTML = html;
}

function start() {
	poll(function () { return "getData?timeStamp=" + timeStamp; }, gotData, graphRefresh);
	poll(function () { return "getStats"; }, function (text) { document.getElementById("stats").innerHTML = text; }, statsRefresh);
}
