// The search page (Index.aspx): filters, result list, market detail and the market dialog, through
// the JSON web services. A map is not drawn: the result list stands in for it.

function $(id) { return document.getElementById(id); }

function esc(text) {
    var div = document.createElement('div');
    div.textContent = text == null ? '' : text;
    return div.innerHTML;
}

// Calls a web service method with JSON and hands its answer "d" to done.
function goi(method, args, done) {
    var xhr = new XMLHttpRequest();
    xhr.open('POST', method);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.onload = function () { done(JSON.parse(xhr.responseText).d); };
    xhr.send(JSON.stringify(args));
}

// Fills select with "Lựa chọn" and the districts (index "1") or communes (index "2") of code.
function vung(index, code, select, done) {
    select.options.length = 0;
    select.add(new Option('Lựa chọn', ''));
    if (!code) { if (done) done(); return; }
    goi('Location.asmx/LocationChanged', { code2004: code, index: index }, function (d) {
        JSON.parse(d).forEach(function (v) { select.add(new Option(v.Name, v.Code2004)); });
        if (done) done();
    });
}

function noiVung(tinh, huyen, xa) {
    $(tinh).onchange = function () { vung('1', $(tinh).value, $(huyen)); vung('2', '', $(xa)); };
    $(huyen).onchange = function () { vung('2', $(huyen).value, $(xa)); };
}

function timKiem() {
    var args = {
        maTinh: $('cboCho_TimKiem_Tinh').value, maHuyen: $('cboCho_TimKiem_Huyen').value, maXa: $('cboCho_TimKiem_Xa').value,
        hang: $('cboCho_TimKiem_Hang').value, loaiHinh: $('cboCho_TimKiem_LoaiHinh').value, thoiGianHd: $('cboCho_TimKiem_ThoiGianHd').value,
        phamVi: $('cboCho_TimKiem_PhamViHd').value, donViQl: $('cboCho_TimKiem_DonViQl').value, quyDinhVsattp: $('cboCho_TimKiem_QuyDinhVSATTP').value
    };
    goi('CapNhatDiem.asmx/GetByReport', args, function (d) {
        var html = '';
        (d ? JSON.parse(d) : []).forEach(function (c) {
            html += '<li>' + esc(c.Cho_Ten) + ' (' + esc([c.Cho_Xa_Ten, c.Cho_Huyen_Ten, c.Cho_Tinh_Ten].join(', ')) + ')'
                + ' <a href="#" onclick="chiTiet(' + c.ogr_fid + '); return false;">Chi tiết</a>'
                + ' <a href="#" onclick="sua(' + c.ogr_fid + '); return false;">Sửa</a></li>';
        });
        $('ketQua').innerHTML = html || '<li>Không tìm thấy chợ nào</li>';
    });
}

function chiTiet(fid) {
    goi('CapNhatDiem.asmx/ThongTinChoChiTietByFid', { ogr_fid: String(fid) }, function (d) { $('chiTiet').innerHTML = d; });
}

// The dialog's fields; each id is a parameter of CapNhatThongTinCho.
function truong() {
    return Array.prototype.slice.call($('dlgCho').querySelectorAll('input[id], select[id]'));
}

// The Cho_ThongTin member behind a dialog field.
function thuocTinh(id) {
    if (id === 'ogr_fid') return id;
    if (id === 'cboCho_DonViQl') return 'Cho_DonViQuanLy';
    if (id === 'ckCho_MatHang_NongSan') return 'Cho_MatHangChuYeu_NongSanTp';
    return id.replace(/^(txt|cbo|ck)/, '').replace('MatHang_', 'MatHangChuYeu_');
}

function sua(fid) {
    goi('CapNhatDiem.asmx/ThongTinChoByFid', { ogr_fid: String(fid) }, function (d) {
        var cho = JSON.parse(d);
        truong().forEach(function (e) {
            var v = cho[thuocTinh(e.id)];
            if (e.type === 'checkbox') e.checked = v;
            else e.value = v == null ? '' : String(v);
        });
        vung('1', cho.Cho_Tinh, $('cboCho_Huyen'), function () {
            $('cboCho_Huyen').value = cho.Cho_Huyen;
            vung('2', cho.Cho_Huyen, $('cboCho_Xa'), function () { $('cboCho_Xa').value = cho.Cho_Xa; });
        });
    });
}

function luu() {
    var args = {};
    truong().forEach(function (e) { args[e.id] = e.type === 'checkbox' ? e.checked : e.value; });
    goi('CapNhatDiem.asmx/CapNhatThongTinCho', args, function (d) { $('ketQuaLuu').textContent = 'Đã lưu chợ số ' + d; });
}

window.onload = function () {
    noiVung('cboCho_TimKiem_Tinh', 'cboCho_TimKiem_Huyen', 'cboCho_TimKiem_Xa');
    noiVung('cboCho_Tinh', 'cboCho_Huyen', 'cboCho_Xa');
    for (var y = new Date().getFullYear(); y >= 1950; y--) {
        $('cboCho_NamHoatDong').add(new Option(y, y));
        $('cboCho_NamCaiTao').add(new Option(y, y));
    }
};
