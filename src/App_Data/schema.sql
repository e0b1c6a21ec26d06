-- Schema and seed data of the market-management site (database qlc).
CREATE TABLE menu (
    id serial PRIMARY KEY,
    menu_name text NOT NULL,
    url text NOT NULL,
    thu_tu integer NOT NULL
);

-- The ten lookup lists; loai is the Module.DAO class name.
CREATE TABLE danh_muc (
    loai text NOT NULL,
    ma text NOT NULL,
    ten text NOT NULL,
    PRIMARY KEY (loai, ma)
);

CREATE TABLE tinh (
    code_2004 text PRIMARY KEY,
    name_vn text NOT NULL
);

CREATE TABLE huyen (
    code_2004 text PRIMARY KEY,
    name_vn text NOT NULL,
    tinh_code_2004 text NOT NULL REFERENCES tinh
);

CREATE TABLE xa (
    code_2004 text PRIMARY KEY,
    name_vn text NOT NULL,
    huyen_code_2004 text NOT NULL REFERENCES huyen
);

-- Map points of markets.
CREATE TABLE diem_cho (
    ogr_fid serial PRIMARY KEY,
    ten text,
    kinh_do double precision,
    vi_do double precision
);

-- Markets (Module.DAO.Cho_ThongTin); columns are its members, lower-cased.
CREATE TABLE cho_thongtin (
    choid serial PRIMARY KEY,
    ogr_fid integer,
    cho_ten text,
    cho_dienthoai text,
    cho_fax text,
    cho_email text,
    cho_vungkinhte text,
    cho_khuvuc text,
    cho_tinh text,
    cho_huyen text,
    cho_xa text,
    cho_duong text,
    cho_toado text,
    cho_hang text,
    cho_loaihinh text,
    cho_tinhchatxd text,
    cho_thoigianhd text,
    cho_dientich_sudung_comaiche double precision,
    cho_dientich_sudung_khongcomaiche double precision,
    cho_dientich_morong double precision,
    cho_kiot_comaiche integer,
    cho_kiot_khongcomaiche integer,
    cho_sohokd_comaiche integer,
    cho_sohokd_khongcomaiche integer,
    cho_dientichbinhquan double precision,
    cho_congtrinh_khuvesinh boolean,
    cho_congtrinh_thugomxl boolean,
    cho_congtrinh_baidexe boolean,
    cho_congtrinh_phuonganpccc boolean,
    cho_congtrinh_nguonnuocsach boolean,
    cho_tongvon_xdbandau numeric,
    cho_tongvon_nangcapsuachua numeric,
    cho_phamvihd text,
    cho_mathangchuyeu text,
    cho_mathangchuyeu_tonghop boolean,
    cho_mathangchuyeu_nongsantp boolean,
    cho_mathangchuyeu_thuyhaisan boolean,
    cho_mathangchuyeu_maymac boolean,
    cho_mathangchuyeu_dienmay boolean,
    cho_mathangchuyeu_khac boolean,
    cho_quydinhvsattp boolean,
    cho_dichvuhotro_bocxep boolean,
    cho_dichvuhotro_chothuekho boolean,
    cho_dichvuhotro_taichinh boolean,
    cho_dichvuhotro_thongtin boolean,
    cho_dichvuhotro_doluongktra boolean,
    cho_dichvuhotro_khac boolean,
    cho_donviquanly text,
    cho_lanhdaoquanly_hoten text,
    cho_lanhdaoquanly_chucvu text,
    cho_tongsocanbo_saudh integer,
    cho_tongsocanbo_dh integer,
    cho_tongsocanbo_cd integer,
    cho_tongsocanbo_tc integer,
    cho_tongsocanbo_pt integer,
    cho_namhoatdong integer,
    cho_namcaitao integer,
    cho_donvikhaithac_madonvi text,
    cho_donvikhaithac_tendonvi text,
    cho_donvikhaithac_tenlanhdao text,
    cho_donvikhaithac_diachi text
);

INSERT INTO menu (menu_name, url, thu_tu) VALUES
    ('Quản lý điểm chợ', '/Index.aspx', 1),
    ('Báo cáo thống kê', '/Report.aspx', 2),
    ('Quản trị hệ thống', '/Tool.aspx', 3);

INSERT INTO danh_muc (loai, ma, ten) VALUES
    ('VungKinhTe', '1', 'Đồng bằng sông Hồng'),
    ('VungKinhTe', '2', 'Trung du và miền núi phía Bắc'),
    ('VungKinhTe', '3', 'Bắc Trung Bộ và duyên hải miền Trung'),
    ('VungKinhTe', '4', 'Tây Nguyên'),
    ('VungKinhTe', '5', 'Đông Nam Bộ'),
    ('VungKinhTe', '6', 'Đồng bằng sông Cửu Long'),
    ('KhuVuc', '1', 'Thành thị'),
    ('KhuVuc', '2', 'Nông thôn'),
    ('HangCho', '1', 'Hạng 1'),
    ('HangCho', '2', 'Hạng 2'),
    ('HangCho', '3', 'Hạng 3'),
    ('LoaiHinhCho', '1', 'Chợ đầu mối'),
    ('LoaiHinhCho', '2', 'Chợ dân sinh'),
    ('LoaiHinhCho', '3', 'Chợ biên giới'),
    ('LoaiHinhCho', '4', 'Chợ đêm'),
    ('DonViQuanLy', '1', 'Cấp tỉnh'),
    ('DonViQuanLy', '2', 'Cấp huyện'),
    ('DonViQuanLy', '3', 'Cấp xã'),
    ('TinhChatXayDung', '1', 'Kiên cố'),
    ('TinhChatXayDung', '2', 'Bán kiên cố'),
    ('TinhChatXayDung', '3', 'Tạm'),
    ('ThoiGianHoatDong', '1', 'Cả ngày'),
    ('ThoiGianHoatDong', '2', 'Ban ngày'),
    ('ThoiGianHoatDong', '3', 'Ban đêm'),
    ('ThoiGianHoatDong', '4', 'Theo phiên'),
    ('PhamViHoatDong', '1', 'Trong tỉnh'),
    ('PhamViHoatDong', '2', 'Liên tỉnh'),
    ('PhamViHoatDong', '3', 'Quốc tế'),
    ('LanhDaoQuanLy', '1', 'Trưởng ban'),
    ('LanhDaoQuanLy', '2', 'Phó trưởng ban'),
    ('LanhDaoQuanLy', '3', 'Khác'),
    ('DonViKhaiThac', '1', 'Ban quản lý chợ'),
    ('DonViKhaiThac', '2', 'Doanh nghiệp'),
    ('DonViKhaiThac', '3', 'Hợp tác xã'),
    ('DonViKhaiThac', '4', 'Tổ quản lý chợ'),
    ('DonViKhaiThac', '5', 'Ủy ban nhân dân xã'),
    ('DonViKhaiThac', '6', 'Khác');

INSERT INTO tinh (code_2004, name_vn) VALUES
    ('01', 'Thành phố Hà Nội'),
    ('48', 'Thành phố Đà Nẵng'),
    ('79', 'Thành phố Hồ Chí Minh');

INSERT INTO huyen (code_2004, name_vn, tinh_code_2004) VALUES
    ('001', 'Quận Ba Đình', '01'),
    ('002', 'Quận Hoàn Kiếm', '01'),
    ('490', 'Quận Liên Chiểu', '48'),
    ('492', 'Quận Hải Châu', '48'),
    ('760', 'Quận 1', '79'),
    ('761', 'Quận 12', '79');

INSERT INTO xa (code_2004, name_vn, huyen_code_2004) VALUES
    ('00001', 'Phường Phúc Xá', '001'),
    ('00004', 'Phường Trúc Bạch', '001'),
    ('00006', 'Phường Vĩnh Phúc', '001'),
    ('00037', 'Phường Phúc Tân', '002'),
    ('00040', 'Phường Đồng Xuân', '002'),
    ('00043', 'Phường Hàng Mã', '002'),
    ('20194', 'Phường Hòa Hiệp Bắc', '490'),
    ('20197', 'Phường Hòa Khánh Bắc', '490'),
    ('20227', 'Phường Thanh Bình', '492'),
    ('20230', 'Phường Thuận Phước', '492'),
    ('26734', 'Phường Tân Định', '760'),
    ('26737', 'Phường Đa Kao', '760'),
    ('26740', 'Phường Bến Nghé', '760'),
    ('26764', 'Phường Thạnh Xuân', '761'),
    ('26767', 'Phường Thạnh Lộc', '761');
